/*
 * Launcher entry screen with no history and a single instance. Its only job is to restart the app
 * when BaseActivity.androidCore already exists, or to bootstrap it otherwise. Its own screen
 * handles just screen size and orientation changes itself, as its manifest attributes declare.
 */
using Android.App;
using Android.Content.PM;
using AndroidX.AppCompat.App;
using Android.OS;
using Android.Views;

namespace lorbevik.Droid.Activities
{
    [Activity(Label = "@string/ApplicationName",
       MainLauncher = true,
       Exported = true,
       LaunchMode = LaunchMode.SingleInstance,
       Theme = "@style/Theme.Splash",
       ConfigurationChanges = ConfigChanges.ScreenSize | ConfigChanges.Orientation,
       NoHistory = true,
       ExcludeFromRecents = true,
       WindowSoftInputMode = SoftInput.AdjustPan | SoftInput.StateAlwaysHidden)]
    class SplashActivity : AndroidX.AppCompat.App.AppCompatActivity
    {
        #region Overrides
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // An existing static core means the process is still alive from an earlier launch.
            if (BaseActivity.androidCore != null)
            {
                PCL.Restart(this);
            }
            else
            {
                PCL.Bootstrap(this);
            }
        }
        #endregion
    }
}
