/*
 * Live barcode-scanning screen built on ZXing.Net.Mobile. It adds a ZXingSurfaceView to a
 * container in the subclass's layout and starts scanning at once, passing each decoded Result to
 * the controller's OnScan. A bottom bar holds an information text and a flashlight button whose
 * tap goes to the controller. The controller's OnFlashlightGranted override calls back into
 * ToggleFlashLight. The app toolbar is detached, the status bar is painted black, and a close
 * button in the layout acts as back. Two sealed subclasses choose the tablet or phone layout.
 */
using Android.OS;
using Android.Views;
using Android.Widget;
using core.Enums.Utils;
using core.Interfaces.Controllers;
using core.Interfaces.Navigation;
using core.Utils;
using lorbevik.Droid.UIElements;
using lorbevik.Droid.Utils;
using ZXing;
using ZXing.Mobile;
using static core.PCL;

namespace lorbevik.Droid.Controllers.Scanner
{
    internal sealed class ScannerView_T : ScannerView
    {
        protected override int Layout { get { return Resource.Layout.view_scanner_t; } }
    }

    internal sealed class ScannerView_P : ScannerView
    {
        protected override int Layout { get { return Resource.Layout.view_scanner_p; } }
    }

    internal abstract class ScannerView : View<ScannerController>, core.Interfaces.Controllers.IScannerView, IToolbarHidden
    {
        protected abstract int Layout { get; }

        /// <summary>
        /// Created in code rather than found in the layout, then added to SurfaceContainerView.
        /// </summary>
        protected ZXingSurfaceView ZXingSurfaceView { get; private set; }

        protected FrameLayout SurfaceContainerView { get; private set; }

        protected RelativeLayout BottomView { get; private set; }

        protected UITouchableView FlashLightTouchableView { get; private set; }

        protected ImageView FlashLightTouchableImageView { get; private set; }

        protected TextView InformationsTextView { get; private set; }

        protected UITouchableView ToolbarLeftActionTouchableView { get; private set; }

        protected ImageView ToolbarLeftActionTouchableImageView { get; private set; }

        protected ScannerView()
        {
            RemoteDataRequired = false;
        }

        protected override void InflateViewTheme()
        {
            base.InflateViewTheme();

            InflateToolbarViewTheme();
            InflateBottomViewTheme();
            InflateZXingSurfaceViewTheme();
        }

        protected override void InflateView(LayoutInflater inflater, ViewGroup container)
        {
            // This runs before Content exists. It touches only the activity's window and toolbar.
            InflateToolbar();

            Content = inflater.Inflate(Layout, container, false);

            InflateToolbarView();
            InflateBottomView();
            // The surface view comes last, and scanning starts inside this call. The controller
            // must already provide MobileBarcodeScanningOptions at this point.
            InflateZXingSurfaceView();

            base.InflateView(inflater, container);
        }

        protected override void ManageData()
        {
        }

        protected override void ManageView()
        {
        }

        #region Bottom View

        private void InflateBottomViewTheme()
        {
            BottomView.SetBackgroundColor(theme.ScannerViewActionsViewBackgroundPrimary.ToColor());

            InformationsTextView.SetTextColor(theme.ScannerViewActionsViewTextPrimary.ToColor());

            // Radius is 20 converted with ToDP, and all four corners are rounded.
            FlashLightTouchableView.Radius = 20.ToDP();
            FlashLightTouchableView.TopRoundedCorners = FlashLightTouchableView.BottomRoundedCorners = true;
            // The default and highlight colors are the same, so pressing the button shows no color
            // change.
            FlashLightTouchableView.DefaultColor = FlashLightTouchableView.HighlightColor = theme.ScannerViewActionsViewIconContainerBackgroundPrimary.ToColor();
            // The icon starts in the flash-off state.
            FlashLightTouchableImageView.SetImageDrawable(EImage.Icon_Flash_Off_Black.GetDrawable(Context, theme.ScannerViewActionsViewIconPrimary.ToColor()));
        }

        private void InflateBottomView()
        {
            BottomView = Content.FindViewById<RelativeLayout>(Resource.Id.bottom_view);
            FlashLightTouchableView = Content.FindViewById<UITouchableView>(Resource.Id.flash_light_touchable_view);
            FlashLightTouchableImageView = Content.FindViewById<ImageView>(Resource.Id.flash_light_imageview);
            InformationsTextView = Content.FindViewById<TextView>(Resource.Id.informations_textview);

            InformationsTextView.Text = "ScannerInformations".Translate();

            FlashLightTouchableView.UserInteractionEnabled = true;
            // The tap is not handled here. The controller decides, and the torch toggles only
            // through OnFlashlightGranted.
            FlashLightTouchableView.Callback = () => Controller.OnFlashlightClick();
        }

        private void ManageBottomView()
        {
        }

        public void ToggleFlashLight()
        {
            // The icon is chosen before the torch toggles. If the torch is on now, it will be off
            // afterwards, so the off icon is shown.
            if (ZXingSurfaceView.IsTorchOn == true)
            {
                FlashLightTouchableImageView.SetImageDrawable(EImage.Icon_Flash_Off_Black.GetDrawable(Context, theme.ScannerViewActionsViewIconPrimary.ToColor()));
            }
            else
            {
                FlashLightTouchableImageView.SetImageDrawable(EImage.Icon_Flash_On_Black.GetDrawable(Context, theme.ScannerViewActionsViewIconPrimary.ToColor()));
            }
            ZXingSurfaceView.ToggleTorch();
        }

        #endregion

        #region ZXingSurfaceView

        private void InflateZXingSurfaceViewTheme()
        {
        }

        private void InflateZXingSurfaceView()
        {
            SurfaceContainerView = Content.FindViewById<FrameLayout>(Resource.Id.surface_container_view);

            ZXingSurfaceView = new ZXingSurfaceView(PCL.CurrentActivity, Controller.MobileBarcodeScanningOptions);

            SurfaceContainerView.AddView(ZXingSurfaceView);

            // Scanning starts as soon as the view is inflated. Each result is forwarded unchanged
            // to the controller.
            ZXingSurfaceView.StartScanning((Result result) => Controller.OnScan(result));
        }

        public void StopScanning()
        {
            ZXingSurfaceView.StopScanning();
        }

        #endregion

        internal override bool BackButtonWasPressed()
        {
            // Scanning is stopped before the base handles the back press, so the camera does not
            // keep scanning.
            StopScanning();

            return base.BackButtonWasPressed();
        }

        #region Toolbar

        protected override void InflateToolbar()
        {
            PCL.CurrentActivity.Window.SetStatusBarColor(Android.Graphics.Color.Black);

            // A null toolbar is skipped.
            if (PCL.CurrentActivity.Toolbar != null)
                PCL.CurrentActivity.Toolbar.Detach();
        }

        private void InflateToolbarViewTheme()
        {
            ToolbarLeftActionTouchableImageView.SetImageDrawable(EImage.Icon_Close_Black.GetDrawable(Context, theme.ScannerViewToolbarLeftActionIconPrimary.ToColor()));
        }

        private void InflateToolbarView()
        {
            ToolbarLeftActionTouchableView = Content.FindViewById<UITouchableView>(Resource.Id.toolbar_left_action_touchable_view);
            ToolbarLeftActionTouchableImageView = Content.FindViewById<ImageView>(Resource.Id.toolbar_left_action_imageview);

            ToolbarLeftActionTouchableView.UserInteractionEnabled = true;
            // The close button goes through the same OnBackButtonPressed path as a back press.
            ToolbarLeftActionTouchableView.Callback = () => OnBackButtonPressed();
        }

        #endregion
    }
}
