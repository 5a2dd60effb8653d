/*
 * Secondary portrait screen that shows views pushed above the main activity. If no primary
 * activity exists, it closes at once. Otherwise it runs pending navigation controllers and
 * inflates the auxiliary layout. Back press gives the top view first refusal, then pops, and
 * finishes once navigation is empty. Finishing clears its stack entry and resumes the current
 * activity.
 */
using Android.Content.PM;
using Android.OS;
using Android.Views;
using AndroidX.AppCompat.App;
using AndroidX.Fragment.App;
using Android.Widget;
using lorbevik.Droid.Controllers;
using core.Utils;
using ScreenOrientation = Android.Content.PM.ScreenOrientation;

namespace lorbevik.Droid.Activities
{
    [Android.App.Activity(
       WindowSoftInputMode = SoftInput.StateAlwaysHidden,
       Exported = true,
       ConfigurationChanges = ConfigChanges.ScreenSize | ConfigChanges.Orientation,
       ScreenOrientation = ScreenOrientation.Portrait,
       ExcludeFromRecents = true
   )]
    public sealed class ChildActivity : BaseActivity
    {
        #region Overrides
        protected override void OnCreate(Bundle savedInstanceState)
        {
            // Null saved state keeps Android from restoring stale fragments.
            base.OnCreate(null);
            // Without a primary activity there is nothing to attach to. PreFinish pops the entry
            // that base.OnCreate pushed, and then the activity closes.
            if (PCL.PrimaryActivity == null)
            {
                PreFinish();
                base.Finish();
                return;
            }

            // Pending controllers run before the layout is set.
            PCL.Navigation.ExecutePendingControllers();
            SetContentView(Resource.Layout.layout_auxiliary);
            Root = FindViewById<ViewGroup>(Resource.Id.ACTIVITY_MAIN_ROOT);
            RequestedOrientation = ScreenOrientation.Nosensor;
        }
        public override void Finish()
        {
            PreFinish();
            base.Finish();
            // PostResume is skipped when the current activity is already finishing or destroyed.
            if (!PCL.CurrentActivity.IsFinishing && !PCL.CurrentActivity.IsDestroyed)
            {
                PCL.CurrentActivity.PostResume();
            }
            // Slide animations for the closing transition.
            OverridePendingTransition(Resource.Animation.slide_increase_anim, Resource.Animation.slide_decrease_anim);
        }
        protected override void ResizeFragContainer()
        {
            FrameLayout fragmentContainer = FindViewById<FrameLayout>(Resource.Id.ACTIVITY_MAIN_CONTAINER_FRAGMENT);
            if (fragmentContainer != null)
            {
                FrameLayout.LayoutParams layoutParams = new FrameLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);
                fragmentContainer.LayoutParameters = layoutParams;
            }
        }

        public override void OnBackPressed()
        {
            var controller = PCL.Navigation.InternalPeek() as Controllers.View;
            if (controller != null && controller.BackButtonWasPressed()) return;
            if (!IsFinishing) core.PCL.navigation.Pop(controller?.GetController());
            // Finishes when the pop has left no view to show.
            if (PCL.Navigation.InternalPeek() == null && !IsFinishing)
            {
                Finish();
            }
        }
        #endregion
    }
}
