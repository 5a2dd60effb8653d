/*
 * Provides the base for modal panels shown as a Material bottom sheet. The dialog registers the
 * panel as its own show listener, so OnShow can make the sheet container transparent and apply the
 * subclass's State. OnCreateView inflates Layout into Content and then calls the subclass hooks in
 * a fixed order: InflateView, then InflateViewTheme, then ManageView. Show adds the fragment to
 * the current activity and fires OnShowCallback. Hide and DismissAllowingStateLoss fire
 * OnHideCallback before the base dismissal.
 */
using System;

using Android.Content;
using Android.App;
using Android.Views;
using Android.OS;
using Android.Graphics;
using Android.Widget;

using Google.Android.Material.BottomSheet;
using AndroidX.Fragment.App;

using lorbevik.Droid.Controllers;

using core.Interfaces.UIElements.UIModals;

using View = Android.Views.View;

namespace lorbevik.Droid.UIElements.UIModals
{
    internal abstract class UIModalView : BottomSheetDialogFragment, IDialogInterfaceOnShowListener, IModalView
    {
        /// <summary>
        /// Every instance is shown under this one fragment tag.
        /// </summary>
        public const string Tag_ = "uidraggablemodalview";

        protected Controllers.View ParentView { get; private set; }
        /// <summary>
        /// Assigned to BottomSheetBehavior.State in OnShow each time the dialog is shown.
        /// </summary>
        protected abstract Int32 State { get; }
        protected abstract Int32 Layout { get; }

        /// <summary>
        /// Null until OnCreateView runs, so the subclass hooks may read it only from there on.
        /// </summary>
        protected View Content { get; private set; }

        public Action OnShowCallback { get; set; }
        public Action OnHideCallback { get; set; }

        public UIModalView(Controllers.View pParentView, Action pOnShowCallback = null, Action pOnHideCallback = null) : base()
        {
            this.ParentView = pParentView;
            this.OnShowCallback = pOnShowCallback;
            this.OnHideCallback = pOnHideCallback;
        }

        public override Dialog OnCreateDialog(Bundle savedInstanceState)
        {
            Dialog dialog = base.OnCreateDialog(savedInstanceState);
            // Without this registration OnShow never runs, so the transparent background and the
            // State value would not be applied.
            dialog.SetOnShowListener(this);
            return dialog;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // Because the root is null, the layout's own root layout_ attributes are not applied
            // to any parent.
            this.Content = inflater.Inflate(Layout, null);

            // InflateView runs first because the theme and ManageView steps use the views it
            // finds.
            this.InflateView();
            this.InflateViewTheme();
            this.ManageView();

            return Content;
        }

        public virtual void OnShow(IDialogInterface dialog)
        {
            // Making the Material sheet container transparent lets the inflated content's own
            // background show instead.
            FrameLayout bottomSheet = ((BottomSheetDialog)dialog).FindViewById<FrameLayout>(Resource.Id.design_bottom_sheet);
            bottomSheet.SetBackgroundColor(Color.Transparent);

            var behavior = BottomSheetBehavior.From(bottomSheet);
            behavior.State = this.State;
        }

        public override void OnCancel(IDialogInterface dialog)
        {
            base.OnCancel(dialog);
        }

        public abstract void InflateViewTheme();
        protected abstract void InflateView();
        public abstract void ManageView();

        public virtual void Show()
        {
            // The cast needs the current activity to be a FragmentActivity. The show callback runs
            // right after the fragment transaction is committed, which can be before the sheet is
            // on screen.
            base.Show(((FragmentActivity)Droid.PCL.CurrentActivity).SupportFragmentManager, Tag_);
            this.OnShowCallback?.Invoke();
        }

        public virtual void Hide()
        {
            // Goes through the override below, so the hide callback fires.
            this.DismissAllowingStateLoss();
        }

        public override void DismissAllowingStateLoss()
        {
            // The callback runs before the base dismissal.
            this.OnHideCallback?.Invoke();
            base.DismissAllowingStateLoss();
        }
    }
}
