// Stand-in for Android.Icu.Text.CaseMap (Xamarin.Android binding): only the target of a `using static`.
namespace Android.Icu.Text
{
    public partial class CaseMap : Java.Lang.Object
    {
    }
}
