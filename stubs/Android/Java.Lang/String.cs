// Stand-in for Java.Lang.String and Java.Lang.ICharSequence (Xamarin.Android binding).
namespace Java.Lang
{
    /// <summary>A char sequence; ToString gives its text.</summary>
    public partial interface ICharSequence
    {
    }

    public partial class String : Object, ICharSequence
    {
        readonly string mValue;

        public String(string s)
        {
            mValue = s;
        }

        public override string ToString() => mValue;
    }
}
