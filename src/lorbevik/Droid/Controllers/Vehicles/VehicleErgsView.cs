/*
 * Shows a vehicle's Ergs as a horizontal pager, one item per page, built from each item's FileName
 * through a WebpRecyclerViewAdapter, with an empty-state panel and a bottom page counter.
 * InflateView inflates Layout into Content, resolves every subview, lets the subclass create its
 * modal, then sets visibility and the adapter from Controller.Ergs.Count. InflateViewTheme colors
 * the same subviews, so they must already be resolved. The snap listener keeps the page counter
 * current, and the toolbar's info action opens the vehicle-information modal.
 */
using System;
using System.Linq;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using core.Enums.Utils;
using core.Interfaces.Controllers;
using core.Models;
using core.Utils;
using lorbevik.Droid.Controllers.Vehicles.Modals;
using lorbevik.Droid.Utils;
using lorbevik.Droid.Utils.Adapters;

namespace lorbevik.Droid.Controllers.Vehicles
{
    internal abstract class VehicleErgsView : View<VehicleErgsController>, IVehicleErgsView
    {
        #region Attributes
        /// <summary>
        /// Layout resource id inflated into Content at the start of InflateView; each subclass
        /// returns its own.
        /// </summary>
        protected abstract int Layout { get; }
        #endregion

        #region Properties
        public override string TitleValue => "VehicleErgs".Translate();
        
        // Data Empty State
        protected RelativeLayout DataEmptyStateView { get; private set; }
        protected ImageView DataEmptyStateImageView { get; private set; }
        protected TextView DataEmptyStateTitleTextView { get; private set; }
        protected TextView DataEmptyStateDescriptionTextView { get; private set; }
        
        // Recycler View
        protected RecyclerView RecyclerView { get; private set; }
        protected WebpRecyclerViewAdapter Adapter { get; private set; }
        
        // Bottom Navigation View
        protected RelativeLayout BottomNavigationContainerView { get; private set; }
        protected TextView BottomNavigationCurrentPageTextView { get; private set; }
        protected TextView BottomNavigationTotalPageTextView { get; private set; }
        protected TextView BottomNavigationInformationsTextView { get; private set; }
        
        // Modals Views
        protected VehicleInformationsModalView VehicleInformationsModalView { get; set; }
        #endregion
        
        #region Constructor
        /// <summary>
        /// Clears RemoteDataRequired on the base view; everything this view shows is read from the
        /// controller's Ergs list and Vehicle.
        /// </summary>
        protected VehicleErgsView() => this.RemoteDataRequired = false;
        #endregion

        #region Methods

        /// <summary>
        /// Calls methods on the subviews and Content that InflateView assigns, so it only works
        /// once InflateView has run; before that those properties are still null.
        /// </summary>
        protected override void InflateViewTheme()
        {
            base.InflateViewTheme();
            InflateDataEmptyStateViewTheme();
            InflateBottomNavigationViewTheme();
            this.Content.SetBackgroundColor(core.PCL.theme.ViewBackgroundPrimary.ToColor());
        }
        
        protected override void InflateView(LayoutInflater pInflater, ViewGroup pContainer)
        {
            this.HasOptionsMenu = true;
            this.SetToolbarTitle(this.TitleValue);
            // Content must exist before any FindViewById below; attachToRoot is false, so the
            // inflated layout is returned without being added to pContainer.
            this.Content = pInflater.Inflate(this.Layout, pContainer, false);
            this.InflateDataEmptyState();
            this.InflateBottomNavigationView();
            this.InflateRecyclerView();
            this.InflateModalsView();
            // The three Manage steps read Controller.Ergs.Count, so they follow all lookups; an
            // empty list shows the empty state, hides the bar and sets no adapter.
            this.ManageDataEmptyState();
            this.ManageBottomNavigationView();
            this.ManageRecyclerView();
            base.InflateView(pInflater, pContainer);
        }

        /// <summary>
        /// Must leave VehicleInformationsModalView set for ShowVehicleInformationsModal to show.
        /// </summary>
        public abstract void InflateModalsView();

        protected override void ManageData() { }
        protected override void ManageView() { }
        
        // Data Empty State
        private void InflateDataEmptyStateViewTheme()
        {
            this.DataEmptyStateView.SetBackgroundColor(core.PCL.theme.ViewBackgroundPrimary.ToColor());
            this.DataEmptyStateTitleTextView.SetTextColor(core.PCL.theme.ViewTitleTextPrimary.ToColor());
            this.DataEmptyStateDescriptionTextView.SetTextColor(core.PCL.theme.ViewDescriptionTextPrimary.ToColor());
            this.DataEmptyStateImageView.SetImageDrawable(EImage.Icon_List_Black.GetDrawable(this.Context, core.PCL.theme.ViewIconPrimary.ToColor()));
        }

        private void InflateDataEmptyState()
        {
            this.DataEmptyStateView = this.Content.FindViewById<RelativeLayout>(Resource.Id.FadsAndErgsDataEmptyStateView);
            this.DataEmptyStateImageView = this.DataEmptyStateView.FindViewById<ImageView>(Resource.Id.DataEmptyStateImageView);
            this.DataEmptyStateTitleTextView = this.DataEmptyStateView.FindViewById<TextView>(Resource.Id.DataEmptyStateTitleTextView);
            this.DataEmptyStateDescriptionTextView = this.DataEmptyStateView.FindViewById<TextView>(Resource.Id.DataEmptyStateDescriptionTextView);
            this.DataEmptyStateImageView.SetImageDrawable(EImage.Icon_List_Black.GetDrawable(this.Context, core.PCL.theme.ViewIconPrimary.ToColor()));
            this.DataEmptyStateTitleTextView.Text = "VehicleErgsDataEmptyStateTitle".Translate();
            this.DataEmptyStateDescriptionTextView.Text = "VehicleErgsDataEmptyStateDescription".Translate();
        }
        
        /// <summary>
        /// The panel is visible only when Ergs is empty: a count of 0 gives Visible, a count of 3
        /// gives Gone.
        /// </summary>
        private void ManageDataEmptyState() => this.DataEmptyStateView.Visibility = this.Controller.Ergs.Count > 0 ? ViewStates.Gone : ViewStates.Visible;
        
        // Bottom Navigation View
        private void InflateBottomNavigationViewTheme()
        {
            var drawable = new GradientDrawable();
            // The eight values form four x/y radius pairs for top-left, top-right, bottom-right
            // and bottom-left, so only the top two corners are rounded by 16.ToDP().
            drawable.SetCornerRadii(new float[] { 16.ToDP(), 16.ToDP(), 16.ToDP(), 16.ToDP(), 0, 0, 0, 0 });
            drawable.SetColor((int)core.PCL.theme.BottomNavigationBarBackgroundPrimary.ToColor());
            this.BottomNavigationContainerView.Background = drawable;
            this.BottomNavigationInformationsTextView.SetTextColor(core.PCL.theme.BottomNavigationBarItemUnSelectedPrimary.ToColor());
            this.BottomNavigationTotalPageTextView.SetTextColor(core.PCL.theme.BottomNavigationBarItemUnSelectedPrimary.ToColor());
            this.BottomNavigationCurrentPageTextView.SetTextColor(core.PCL.theme.BottomNavigationBarItemUnSelectedPrimary.ToColor());
        }

        private void InflateBottomNavigationView()
        {
            this.BottomNavigationContainerView = this.Content.FindViewById<RelativeLayout>(Resource.Id.FadsErgsBottomNavigationContainerView);
            this.BottomNavigationCurrentPageTextView = this.Content.FindViewById<TextView>(Resource.Id.FadsErgsBottomNavigationCurrentPageTextView);
            this.BottomNavigationTotalPageTextView = this.Content.FindViewById<TextView>(Resource.Id.FadsErgsBottomNavigationTotalPageTextView);
            this.BottomNavigationInformationsTextView = this.Content.FindViewById<TextView>(Resource.Id.FadsErgsBottomNavigationInformationTextView);
            this.BottomNavigationInformationsTextView.Text = "VehicleSheetNotTranslated".Translate();
            // Starts on page 1 to match the RecyclerView's initial position 0;
            // OnRecyclerViewPageChanged updates it as pages snap.
            this.BottomNavigationCurrentPageTextView.Text = 1.ToString();
            // Passes the Ergs count as the TOTAL_PAGE value of the "/ [TOTAL_PAGE]" template; with
            // 5 items the value is "5".
            this.BottomNavigationTotalPageTextView.Text = "/ [TOTAL_PAGE]".Translate("TOTAL_PAGE", this.Controller.Ergs.Count.ToString());
        }

        private void ManageBottomNavigationView()
        {
            this.BottomNavigationContainerView.Visibility = this.Controller.Ergs.Count > 0 ? ViewStates.Visible : ViewStates.Gone;
            // The notice hides when Vehicle.FadsTranslated is true or the list is empty; for
            // example, 4 items with FadsTranslated false make it Visible.
            this.BottomNavigationInformationsTextView.Visibility = this.Controller.Vehicle.FadsTranslated || this.Controller.Ergs.Count <= 0 ? ViewStates.Gone : ViewStates.Visible;
        }
        
        // Recycler View
        private void InflateRecyclerView()
        {
            this.RecyclerView = this.Content.FindViewById<RecyclerView>(Resource.Id.FadsAndErgsRecyclerView);
            // Declares that item changes do not change the RecyclerView's own size, so it can skip
            // re-measuring itself on adapter updates.
            this.RecyclerView.HasFixedSize = true;
            this.RecyclerView.SetLayoutManager(new LinearLayoutManager(PCL.CurrentActivity, LinearLayoutManager.Horizontal, false));
            var pagerSnapHelper = new PagerSnapHelper();
            // The snap helper stops scrolling on exactly one item, which makes the list a pager;
            // the same helper is passed to the listener below.
            pagerSnapHelper.AttachToRecyclerView(this.RecyclerView);
            this.RecyclerView.AddOnScrollListener(new SnapScrollListener(pagerSnapHelper, SnapScrollListener.ON_SCROLL, true, this.OnRecyclerViewPageChanged));
        }

        private void ManageRecyclerView()
        {
            // No adapter is set for an empty list; the empty-state panel covers that case.
            if (this.Controller.Ergs.Count <= 0) return;
            // The first call builds and attaches the adapter; later calls keep it and only
            // reattach it when the RecyclerView has none.
            if (this.Adapter == null)
            {
                // ToList takes a snapshot of the file names at this moment, so later changes to
                // Ergs do not reach this adapter.
                this.Adapter = new WebpRecyclerViewAdapter(this.Controller.Ergs.Select(x => x.FileName).ToList());
                this.RecyclerView.SetAdapter(this.Adapter);
            }
            else if (this.RecyclerView.GetAdapter() == null) this.RecyclerView.SetAdapter(this.Adapter);
        }

        private void OnRecyclerViewPageChanged(int pPosition)
        {
            // Positions are zero-based and the label is one-based: position 2 shows "3".
            this.BottomNavigationCurrentPageTextView.Text = (pPosition + 1).ToString();
            this.BottomNavigationTotalPageTextView.Text = "/ [TOTAL_PAGE]".Translate("TOTAL_PAGE", this.Controller.Ergs.Count.ToString());
        }
        
        // Action Bar
        public override void OnCreateOptionsMenu(IMenu pMenu, MenuInflater pInflater)
        {
            base.OnCreateOptionsMenu(pMenu, pInflater);
            // Adds one action with the info icon; OnOptionsItemSelected recognises it by
            // NavigationBarRightActionPrimaryItemId.
            this.SetToolbarRightAction(EImage.Icon_Info_Black, core.PCL.theme.NavigationBarRightActionPrimary.ToColor(), true);
        }

        public override bool OnOptionsItemSelected(IMenuItem pItem)
        {
            if (pItem.ItemId == Resource.Id.NavigationBarRightActionPrimaryItemId)
            {
                this.OnToolbarFirstRightActionClick();
                // Returning true marks the click as handled, so the base handler is not called.
                return true;
            }
            return base.OnOptionsItemSelected(pItem);
        }
        
        private void OnToolbarFirstRightActionClick() => this.ShowVehicleInformationsModal();
        
        // Actions Methods
        public void ShowVehicleInformationsModal()
        {
            // GetModalView receives the stored modal, and its result, cast with as, replaces the
            // stored one before Show is called.
            this.VehicleInformationsModalView = this.GetModalView(this.VehicleInformationsModalView) as VehicleInformationsModalView;
            this.VehicleInformationsModalView.Show();
        }
        #endregion
    }
}
