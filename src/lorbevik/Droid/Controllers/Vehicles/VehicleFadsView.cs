/*
 * Shows a vehicle's Fads as a horizontal pager, one item per page, fed from each item's FileName
 * through a WebpRecyclerViewAdapter, with an empty-state panel for an empty list and a bottom bar
 * giving the page number. InflateView inflates Layout into Content, resolves the subviews, has the
 * subclass create its modal, then sets visibility and the adapter from Controller.Fads.Count.
 * InflateViewTheme recolors those subviews and needs them resolved first. The toolbar gets an info
 * action that opens the vehicle-information modal, plus a second action that is passed to the
 * controller's OnToolbarErgClick when Controller.VehicleHasErgs is true.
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
    internal abstract class VehicleFadsView : View<VehicleFadsController>, IVehicleFadsView
    {
        #region Attributes
        /// <summary>
        /// Resource id of the layout each subclass supplies; it is inflated into Content first
        /// thing in InflateView.
        /// </summary>
        protected abstract int Layout { get; }
        #endregion

        #region Properties
        public override string TitleValue => "VehicleFads".Translate();
        
        // Data Empty State
        protected RelativeLayout DataEmptyStateView { get; private set; }
        protected ImageView DataEmptyStateImageView { get; private set; }
        protected TextView DataEmptyStateTitleTextView { get; private set; }
        protected TextView DataEmptyStateDescriptionTextView { get; private set; }
        
        // Recycler View
        protected RecyclerView RecyclerView { get; private set; }
        /// <summary>
        /// Built once from the Fads file names and kept, so re-running ManageRecyclerView does not
        /// create another one.
        /// </summary>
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
        /// RemoteDataRequired is turned off; what this view displays comes from the controller's
        /// Fads list and Vehicle.
        /// </summary>
        protected VehicleFadsView() => this.RemoteDataRequired = false;
        #endregion

        #region Methods
        /// <summary>
        /// Precondition: InflateView has already assigned Content and the subviews, since the two
        /// theme helpers call methods on them.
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
            // Inflated with attachToRoot false, so pContainer only supplies layout parameters and
            // the new tree is not added to it; every lookup below depends on Content.
            this.Content = pInflater.Inflate(this.Layout, pContainer, false);
            this.InflateDataEmptyState();
            this.InflateBottomNavigationView();
            this.InflateRecyclerView();
            // The subclass creates the information modal here, and only when none exists yet.
            this.InflateModalsView();
            // The visibility and adapter decisions read Controller.Fads.Count, so they run after
            // every subview is resolved.
            this.ManageDataEmptyState();
            this.ManageBottomNavigationView();
            this.ManageRecyclerView();
            base.InflateView(pInflater, pContainer);
        }

        /// <summary>
        /// Must leave VehicleInformationsModalView set, because ShowVehicleInformationsModal passes it to
        /// GetModalView and calls Show on the result.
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
            this.DataEmptyStateTitleTextView.Text = "VehicleFadsDataEmptyStateTitle".Translate();
            this.DataEmptyStateDescriptionTextView.Text = "VehicleFadsDataEmptyStateDescription".Translate();
        }
        
        /// <summary>
        /// The empty state shows only for an empty list: 0 items gives Visible, 2 items gives Gone.
        /// </summary>
        private void ManageDataEmptyState() => this.DataEmptyStateView.Visibility = this.Controller.Fads.Count > 0 ? ViewStates.Gone : ViewStates.Visible;
        
        // Bottom Navigation View
        private void InflateBottomNavigationViewTheme()
        {
            var drawable = new GradientDrawable();
            // Four x/y radius pairs in the order top-left, top-right, bottom-right, bottom-left:
            // the top corners are rounded by 16.ToDP() and the bottom corners stay square.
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
            // The page label starts at 1 for the initial position 0, and OnRecyclerViewPageChanged
            // changes it afterwards.
            this.BottomNavigationCurrentPageTextView.Text = 1.ToString();
            // The Fads count fills TOTAL_PAGE in "/ [TOTAL_PAGE]"; for 7 items the value passed is
            // "7".
            this.BottomNavigationTotalPageTextView.Text = "/ [TOTAL_PAGE]".Translate("TOTAL_PAGE", this.Controller.Fads.Count.ToString());
        }

        private void ManageBottomNavigationView()
        {
            this.BottomNavigationContainerView.Visibility = this.Controller.Fads.Count > 0 ? ViewStates.Visible : ViewStates.Gone;
            // The notice is visible only when Vehicle.FadsTranslated is false and the list has
            // items; for example, FadsTranslated true hides it even with 5 items.
            this.BottomNavigationInformationsTextView.Visibility = this.Controller.Vehicle.FadsTranslated || this.Controller.Fads.Count <= 0 ? ViewStates.Gone : ViewStates.Visible;
        }
        
        // Recycler View
        private void InflateRecyclerView()
        {
            this.RecyclerView = this.Content.FindViewById<RecyclerView>(Resource.Id.FadsAndErgsRecyclerView);
            // The RecyclerView's size does not depend on its items, so adapter changes need not
            // re-measure it.
            this.RecyclerView.HasFixedSize = true;
            this.RecyclerView.SetLayoutManager(new LinearLayoutManager(PCL.CurrentActivity, LinearLayoutManager.Horizontal, false));
            var pagerSnapHelper = new PagerSnapHelper();
            // Snapping to exactly one item per fling makes the horizontal list behave as a pager;
            // the listener below shares this helper.
            pagerSnapHelper.AttachToRecyclerView(this.RecyclerView);
            // Page changes reported by the listener go to OnRecyclerViewPageChanged, which
            // rewrites the bottom bar.
            this.RecyclerView.AddOnScrollListener(new SnapScrollListener(pagerSnapHelper, SnapScrollListener.ON_SCROLL, true, this.OnRecyclerViewPageChanged));
        }

        private void ManageRecyclerView()
        {
            // With no items, no adapter is attached and the empty-state panel stands in.
            if (this.Controller.Fads.Count <= 0) return;
            // The adapter is reused after the first call; it is reattached only when the current
            // RecyclerView has none, as after a fresh inflation.
            if (this.Adapter == null)
            {
                // ToList copies the file names, so the adapter keeps the list as it was at this
                // call.
                this.Adapter = new WebpRecyclerViewAdapter(this.Controller.Fads.Select(x => x.FileName).ToList());
                this.RecyclerView.SetAdapter(this.Adapter);
            }
            else if (this.RecyclerView.GetAdapter() == null) this.RecyclerView.SetAdapter(this.Adapter);
        }

        private void OnRecyclerViewPageChanged(int pPosition)
        {
            // Converts the zero-based position to a one-based label: position 0 shows "1",
            // position 4 shows "5".
            this.BottomNavigationCurrentPageTextView.Text = (pPosition + 1).ToString();
            this.BottomNavigationTotalPageTextView.Text = "/ [TOTAL_PAGE]".Translate("TOTAL_PAGE", this.Controller.Fads.Count.ToString());
        }
        
        // Action Bar
        public override void OnCreateOptionsMenu(IMenu pMenu, MenuInflater pInflater)
        {
            base.OnCreateOptionsMenu(pMenu, pInflater);
            
            // With Ergs available, the toolbar gets two actions, info and a second icon; otherwise
            // it gets only the info action.
            if (this.Controller.VehicleHasErgs)
            {
                this.SetToolbarRightActions(EImage.Icon_Info_Black, core.PCL.theme.NavigationBarRightActionPrimary.ToColor(), true, EImage.Icon_Electric_Black, 
                    core.PCL.theme.NavigationBarRightActionSecondary.ToColor(), true);
            }
            else this.SetToolbarRightAction(EImage.Icon_Info_Black, core.PCL.theme.NavigationBarRightActionPrimary.ToColor(), true);
        }

        public override bool OnOptionsItemSelected(IMenuItem pItem)
        {
            // The primary id opens the information modal. The secondary id, present only when
            // VehicleHasErgs was true, goes to the controller. Both return true to mark the item
            // handled.
            if (pItem.ItemId == Resource.Id.NavigationBarRightActionPrimaryItemId)
            {
                this.OnToolbarFirstRightActionClick();
                return true;
            }
            if (pItem.ItemId == Resource.Id.NavigationBarRightActionSecondaryItemId)
            {
                this.OnToolbarSecondRightActionClick();
                return true;
            }
            return base.OnOptionsItemSelected(pItem);
        }

        private void OnToolbarFirstRightActionClick() => this.ShowVehicleInformationsModal();
        
        /// <summary>
        /// The controller, not this view, decides what the second action does.
        /// </summary>
        private void OnToolbarSecondRightActionClick() => this.Controller.OnToolbarErgClick();
        
        // Actions Methods
        public void ShowVehicleInformationsModal()
        {
            // The stored modal is handed to GetModalView, and the result, cast with as, replaces
            // it before Show.
            this.VehicleInformationsModalView = this.GetModalView(this.VehicleInformationsModalView) as VehicleInformationsModalView;
            this.VehicleInformationsModalView.Show();
        }
        #endregion
    }
}
