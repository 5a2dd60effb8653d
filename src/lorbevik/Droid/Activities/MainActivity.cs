/*
 * Main host screen, and the target for deep links. On creation it clears any navigation left by an
 * earlier instance, inflates the core layout, and then creates the core or rebuilds its
 * navigation. It then colours the status and navigation bars from the theme and passes the launch
 * intent through OnNewIntent, so cold-start links and later links take the same path. A layout
 * listener repeats that setup once the requested orientation is in effect. Back press first lets
 * the top view handle it. Otherwise it pops, or on the home screen it needs a second press before
 * finishing.
 */
using System.Collections.Generic;
using ZXing.Mobile;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.App;
using AndroidX.Fragment.App;
using core.Interfaces.Controllers;
using core.Utils;
using lorbevik.Droid.Modules;
using lorbevik.Droid.Utils;
using lorbevik.Droid.UIElements;
using Android.Graphics;

namespace lorbevik.Droid.Activities
{
    [Activity(
       Exported = true,
       LaunchMode = LaunchMode.SingleTask,
       Theme = "@style/AppTheme",
       ConfigurationChanges = ConfigChanges.ScreenSize | ConfigChanges.Orientation
    )]
    [IntentFilter(
        new[] { Intent.ActionView },
        Categories = new[] { Intent.CategoryDefault, Intent.CategoryBrowsable },
        DataScheme = "lorbevik",
        DataHosts = new[] { "scanner", "vehicles_search", "lorbevik" }
    )]
    [IntentFilter(
        new[] { Intent.ActionView },
        Categories = new[] { Intent.CategoryDefault, Intent.CategoryBrowsable },
        DataSchemes = new[] { "http", "https" },
        DataHosts = new[] { "lorbevik.fr", "www.lorbevik.fr" },
        DataPathPrefixes = new[] { "/u", "/configuration", "/a-propos/" },
        AutoVerify = true
    )]
    public sealed class MainActivity : BaseActivity
    {
        #region Constructors
        public MainActivity() : base()
        {
        }
        #endregion

        #region Memebers
        // Container view whose LayoutChange event triggers OnWindowSizeCalculated.
        View container;
        #endregion

        #region Overrides
        protected override void OnCreate(Bundle pSavedInstanceState)
        {
            // When a core already exists from an earlier instance, navigation, the activity stack
            // and the primary activity are reset. Because navigation is nulled here, the
            // ResetNavigation branch below always runs in that case.
            if (androidCore != null)
            {
                core.PCL.navigation = null;
                PCL.Activities = new Stack<BaseActivity>();
                PCL.PrimaryActivity = null;
            }
            // Passing null rather than the saved bundle stops Android from restoring fragments of
            // a previous instance on top of the fresh navigation.
            base.OnCreate(null);
            SetContentView(Resource.Layout.layout_core);
            container = FindViewById(Resource.Id.ACTIVITY_MAIN_CONTAINER);
            Root = FindViewById<ViewGroup>(Resource.Id.ACTIVITY_MAIN_ROOT);
            // The handler detaches itself after its setup has run once.
            container.LayoutChange += OnWindowSizeCalculated;
            if (androidCore == null) androidCore = new PCL(this);
            else if (core.PCL.navigation == null) androidCore.ResetNavigation(this);
            PCL.CurrentActivity.Window.SetStatusBarColor(core.PCL.theme.NavigationBarBackgroundPrimary.ToColor());
            // The navigation bar gets a darker shade of the bottom navigation background.
            PCL.CurrentActivity.Window.SetNavigationBarColor(core.PCL.theme.BottomNavigationBarBackgroundPrimary.ToColor().Darker(10));
            // Sends the launch intent down the same path as later intents, so a link that
            // cold-starts the app is opened too.
            OnNewIntent(Intent);
        }
        protected override void OnNewIntent(Intent intent)
        {
            base.OnNewIntent(intent);
            // Replaces Intent so later reads see the newest link, not the one that first started
            // the activity.
            Intent = intent;
            if (androidCore != null) androidCore.OnIntent(intent);
        }
        public override void Finish()
        {
            // Reports the destroy code (4) as soon as finishing starts.
            if (androidCore != null) androidCore.LifecycleChange(4);
            base.Finish();
        }
        protected override void ResizeFragContainer()
        {
            var fragmentContainer = FindViewById<FrameLayout>(Resource.Id.ACTIVITY_MAIN_CONTAINER_FRAGMENT);
            if (fragmentContainer != null)
            {
                var layoutParams = new FrameLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);
                fragmentContainer.LayoutParameters = layoutParams;
            }
        }
        // True until the home screen has shown the exit toast. It goes back to true after
        // finishing.
        private bool firstBackPressed = true;
        public void OnWindowSizeCalculated(object sender, View.LayoutChangeEventArgs e)
        {
            // Returns early while navigation already exists or the screen is not yet in the
            // requested orientation. The setup therefore runs on the first layout pass where both
            // conditions allow it, and then the handler unsubscribes.
            if ((androidCore != null && core.PCL.navigation != null) || !HasRequestedOrientation()) return;
            container.LayoutChange -= OnWindowSizeCalculated;
            if (androidCore == null) androidCore = new PCL(this);
            else if (core.PCL.navigation == null) androidCore.ResetNavigation(this);
            PCL.CurrentActivity.Window.SetStatusBarColor(core.PCL.theme.NavigationBarBackgroundPrimary.ToColor());
            PCL.CurrentActivity.Window.SetNavigationBarColor(core.PCL.theme.BottomNavigationBarBackgroundPrimary.ToColor().Darker(10));
        }
        #endregion
        #region Overrides
        public override void OnBackPressed()
        {
            if (IsFinishing) return;
            // The top view gets the first chance; if BackButtonWasPressed returns true, the press
            // is consumed.
            var controller = PCL.Navigation.InternalPeek() as Controllers.View;
            if (controller != null && controller.BackButtonWasPressed()) return;
            // Exit logic applies only when the home view is the sole view on the primary stack.
            if (PCL.Navigation.IsPrimaryStack && PCL.Navigation.ViewsCount() < 2 && PCL.Navigation.PeekView() is IHomeView)
            {
                // A second press finishes, and so does any press when the app was opened through
                // an app link (no confirmation toast).
                if (!firstBackPressed || core.PCL.Core.LaunchMode == core.Enums.Utils.EAppLaunchMode.APP_LINK)
                {
                    Finish();
                    firstBackPressed = true;
                }
                else
                {
                    var toast = Toast.MakeText(this, "MainActivityBackPressed".Translate(), ToastLength.Short);
                    // Toast.View is only touched below API 30, where a text toast still has a view
                    // to tint gray with white text.
                    if (Android.OS.Build.VERSION.SdkInt < Android.OS.BuildVersionCodes.R)
                    {
                        toast.View.Background.SetColorFilter(Color.Gray, PorterDuff.Mode.SrcIn);
                        toast.View.FindViewById<TextView>(Android.Resource.Id.Message).SetTextColor(Color.White);
                    }
                    toast.Show();
                    firstBackPressed = false;
                }
            }
            else if (!IsFinishing && PCL.Navigation.IsPrimaryStack && PCL.Navigation.ViewsCount() >= 2 && !(PCL.Navigation.PeekView() is IHomeView))
            {
                core.PCL.navigation.Pop(controller?.GetController());
            }
        }
        #endregion
    }
}
