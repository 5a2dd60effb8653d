// Stand-in for Android.Net.Uri (Xamarin.Android binding): keeps the string; its parts through System.Uri.
namespace Android.Net
{
    public partial class Uri : Java.Lang.Object
    {
        readonly string mText;
        readonly System.Uri mParsed;

        Uri(string pText)
        {
            mText = pText;
            System.Uri.TryCreate(pText, System.UriKind.Absolute, out mParsed);
        }

        public static Uri Parse(string uriString) => new Uri(uriString);

        public string Scheme => mParsed?.Scheme;

        public string Host => mParsed?.Host;

        /// <summary>The query without its '?', still encoded; null when there is none.</summary>
        public string EncodedQuery => string.IsNullOrEmpty(mParsed?.Query) ? null : mParsed.Query.Substring(1);

        public override string ToString() => mText;
    }
}
