// Stand-in for Java.Util.Locale (Xamarin.Android binding).
namespace Java.Util
{
    public partial class Locale : Java.Lang.Object
    {
        public Locale(string language)
        {
            // Kept as given; Java lowercases it.
            Language = language;
        }

        public string Language { get; }

        public override string ToString() => Language;
    }
}
