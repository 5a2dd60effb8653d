/*
 * Shared base for the app's activities. On creation it turns off translucent system bars, lets the
 * window draw its own bar backgrounds and pushes itself onto PCL.Activities, which PreFinish later
 * pops. Resume, stop and destroy are reported to the shared androidCore as codes 1, 3 and 4, but
 * only once that core exists. Option-menu taps go to the view on top of core.PCL.navigation.
 * Permission results are sent by request code to the matching PCL.Permission handler. Subclasses
 * must implement ResizeFragContainer.
 */
using System.Collections.Generic;
using Android.OS;
using Android.Views;
using Android.Content.PM;
using Android.Runtime;
using AndroidX.AppCompat.App;
using AndroidX.Fragment.App;
using lorbevik.Droid.Controllers;
using lorbevik.Droid.UIElements;
using core.Enums.Utils;
using core.Interfaces.Popups;

namespace lorbevik.Droid.Activities
{
    public abstract class BaseActivity : AppCompatActivity
    {
        #region Statics
        #endregion
        #region Internals
        /// <summary>
        /// Static, so every activity instance shares it; it stays null until MainActivity creates
        /// it, and until then all lifecycle forwarding is skipped.
        /// </summary>
        internal static PCL androidCore;
        internal List<Fragment> navigationStack = new List<Fragment>();
        #endregion

        #region Publics
        public UIToolbar Toolbar;
        #endregion

        #region Constructors
        protected BaseActivity() : base()
        {
        }
        #endregion

        #region Overrides
        protected override void OnCreate(Bundle pSavedInstanceState)
        {
            // Without clearing the translucent flags and adding DrawsSystemBarBackgrounds, later
            // SetStatusBarColor and SetNavigationBarColor calls would have no visible effect.
            this.Window.ClearFlags(WindowManagerFlags.TranslucentStatus | WindowManagerFlags.TranslucentNavigation);
            this.Window.AddFlags(WindowManagerFlags.DrawsSystemBarBackgrounds);
            // The push happens before base.OnCreate, so the activity is already on the stack while
            // the rest of creation runs.
            PCL.Activities.Push(this);
            base.OnCreate(pSavedInstanceState);
        }
        protected override void OnResume()
        {
            base.OnResume();
            // The code here is 1; OnStop sends 3 and OnDestroy sends 4.
            if (androidCore != null) androidCore.LifecycleChange(1);
        }
        #endregion
        #region Publics
        /// <summary>
        /// Public wrapper so another activity (ChildActivity.Finish) can run this activity's
        /// protected OnPostResume.
        /// </summary>
        public void PostResume()
        {
            OnPostResume();
        }
        #endregion
        #region Overrides
        protected override void OnStop()
        {
            base.OnStop();
            if (androidCore != null) androidCore.LifecycleChange(3);
        }
        protected override void OnDestroy()
        {
            base.OnDestroy();
            if (androidCore != null) androidCore.LifecycleChange(4);
        }
        #endregion
        #region Publics
        public ViewGroup Root { get; protected set; }
        #endregion
        #region Protecteds
        /// <summary>
        /// Pop removes whatever entry is on top. The Count check matters because Stack.Pop throws
        /// on an empty stack.
        /// </summary>
        protected void PreFinish()
        {
            if (navigationStack != null)
            {
                navigationStack.Clear();
            }
            if (PCL.Activities != null && PCL.Activities.Count > 0)
            {
                PCL.Activities.Pop();
            }
        }
        #endregion
        #region Abstracts
        protected abstract void ResizeFragContainer();
        #endregion
        #region Virtuals
        protected virtual void HandleRotation()
        {
            RequestedOrientation = Modules.Device.DefineScreenOrientation(ApplicationContext);
        }
        #endregion
        #region Protecteds
        protected bool HasRequestedOrientation()
        {
            // Only a portrait configuration maps to Portrait; any other value is compared as
            // SensorLandscape. For example, a landscape device with RequestedOrientation
            // SensorLandscape returns true.
            ScreenOrientation currentOrientation = Resources.Configuration.Orientation == Android.Content.Res.Orientation.Portrait ? ScreenOrientation.Portrait : ScreenOrientation.SensorLandscape;
            return RequestedOrientation == currentOrientation;
        }
        #endregion
        #region Overrides
        public override bool OnCreateOptionsMenu(IMenu pMenu)
        {
            MenuInflater.Inflate(Resource.Menu.action_menu, pMenu);
            return base.OnCreateOptionsMenu(pMenu);
        }
        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            // Returns false when the top view is missing or is not a Controllers.View, so the item
            // goes unhandled.
            var controller = core.PCL.navigation.PeekView() as Controllers.View;
            if (controller == null) return false;
            return controller.OnOptionsItemSelected(item);
        }
        #endregion
        #region Publics
        public override void OnRequestPermissionsResult(int requestCode, string[] permissions, [GeneratedEnum] Android.Content.PM.Permission[] grantResults)
        {
            base.OnRequestPermissionsResult(requestCode, permissions, grantResults);
            // Request codes that match none of the three ids get only the base handling.
            if (requestCode == PCL.Permission.RequestCameraId)
            {
                PCL.Permission.OnRequestCameraPermissionsResult(grantResults);
            }
            else if (requestCode == PCL.Permission.RequestFlashlightId)
            {
                PCL.Permission.OnRequestFlashlightPermissionsResult(grantResults);
            }
            else if (requestCode == PCL.Permission.RequestLocationId)
            {
                PCL.Permission.OnRequestLocationPermissionsResult(grantResults);
            }
        }
        #endregion
    }
}
