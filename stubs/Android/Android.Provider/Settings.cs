// Stand-in for Android.Provider.Settings (Xamarin.Android binding): intent actions.
namespace Android.Provider
{
    public partial class Settings
    {
        public const string ActionApplicationDetailsSettings = "android.settings.APPLICATION_DETAILS_SETTINGS";
    }
}
