/*
 * Shows past scans from the controller's ScansCollection, or an empty-state panel when there are
 * none. InflateView finds the title, empty-state and list widgets in the subclass's layout. It
 * then runs the three Manage methods, which set visibility from the scan count and create or
 * refresh the adapter. Reload repeats those Manage steps after the base reload. InflateViewTheme
 * reads the widget fields, so it has to run after InflateView has filled them. Tapping a row
 * navigates to that scan's vehicle.
 */
using Android.Views;
using Android.Widget;
using core.Enums.Utils;
using core.Interfaces.Controllers;
using core.Interfaces.Navigation;
using core.Models;
using core.Utils;
using lorbevik.Droid.Utils;
using static core.PCL;

namespace lorbevik.Droid.Controllers.Scanner
{
    internal abstract class ScannerHistoryView : View<ScannerHistoryController>, IScannerHistoryView, IPagerView, IToolbarHidden
    {
        /// <summary>
        /// Layout resource id supplied by the tablet and phone subclasses.
        /// </summary>
        protected abstract int Layout { get; }

        protected TextView TitleTextView;
        protected RelativeLayout DataEmptyStateView;
        protected ImageView DataEmptyStateImageView;
        protected TextView DataEmptyStateTitleText;
        protected TextView DataEmptyStateDescriptionText;
        protected ScannerHistoryAdapter Adapter;
        protected ExpandableListView ExpandableListView;

        public override string TitleValue { get { return "ScannerHistory".Translate(); } }

        protected ScannerHistoryView()
        {
            RemoteDataRequired = false;
        }

        protected override void InflateViewTheme()
        {
            base.InflateViewTheme();

            InflateTitleViewTheme();
            InflateDataEmptyStateViewTheme();
            InflateExpandableListViewTheme();

            // Content has to be inflated already, or this line fails.
            Content.SetBackgroundColor(theme.ViewBackgroundPrimary.ToColor());
        }

        protected override void InflateView(LayoutInflater inflater, ViewGroup container)
        {
            // The layout is not attached to the container here.
            Content = inflater.Inflate(Layout, container, false);

            InflateTitleView();
            InflateDataEmptyStateView();
            InflateExpandableListView();

            ManageTitleView();
            ManageDataEmptyStateView();
            ManageExpandableListView();

            // The base call comes last, after every widget is found and set up.
            base.InflateView(inflater, container);
        }

        protected override void ManageData()
        {
        }

        protected override void ManageView()
        {
        }

        public override void Reload()
        {
            base.Reload();

            // With zero scans the adapter keeps its old data. The list is hidden below in that
            // case, so the stale rows never show.
            if (Adapter != null && Controller.ScansCollection.Count > 0)
                Adapter.Update(Controller.ScansCollection);

            ManageTitleView();
            ManageDataEmptyStateView();
            ManageExpandableListView();
        }

        #region Title

        private void InflateTitleViewTheme()
        {
            TitleTextView.SetTextColor(theme.ViewTitleTextPrimary.ToColor());
        }

        private void InflateTitleView()
        {
            TitleTextView = Content.FindViewById<TextView>(Resource.Id.title_textview);
            TitleTextView.Text = TitleValue;
        }

        private void ManageTitleView()
        {
            // The title shows only when there is at least one scan. Otherwise the empty-state
            // panel carries its own title.
            TitleTextView.Visibility = Controller.ScansCollection.Count > 0 ? ViewStates.Visible : ViewStates.Gone;
        }

        #endregion

        #region DataEmptyState

        private void InflateDataEmptyStateViewTheme()
        {
            DataEmptyStateView.SetBackgroundColor(theme.ViewBackgroundPrimary.ToColor());

            DataEmptyStateTitleText.SetTextColor(theme.ViewTitleTextPrimary.ToColor());
            DataEmptyStateDescriptionText.SetTextColor(theme.ViewDescriptionTextPrimary.ToColor());
            DataEmptyStateImageView.SetImageDrawable(EImage.Image_History_Black.GetDrawable(Context, theme.ViewIconPrimary.ToColor()));
        }

        private void InflateDataEmptyStateView()
        {
            DataEmptyStateView = Content.FindViewById<RelativeLayout>(Resource.Id.empty_state_container);
            DataEmptyStateImageView = DataEmptyStateView.FindViewById<ImageView>(Resource.Id.empty_state_imageview);
            DataEmptyStateTitleText = DataEmptyStateView.FindViewById<TextView>(Resource.Id.empty_state_title_textview);
            DataEmptyStateDescriptionText = DataEmptyStateView.FindViewById<TextView>(Resource.Id.empty_state_description_textview);

            DataEmptyStateTitleText.Text = "ScannerHistoryDataEmptyStateTitle".Translate();
            DataEmptyStateDescriptionText.Text = "ScannerHistoryDataEmptyStateDescription".Translate();
        }

        private void ManageDataEmptyStateView()
        {
            // This is the inverse of the title and list: the panel is visible only when the count
            // is 0.
            DataEmptyStateView.Visibility = Controller.ScansCollection.Count > 0 ? ViewStates.Gone : ViewStates.Visible;
        }

        #endregion

        #region ExpendableListView

        void InflateExpandableListViewTheme()
        {
            ExpandableListView.SetBackgroundColor(theme.ViewBackgroundPrimary.ToColor());
        }

        private void InflateExpandableListView()
        {
            ExpandableListView = Content.FindViewById<ExpandableListView>(Resource.Id.expandable_list_view);
            // The handler is subscribed each time the layout is inflated, on that inflation's list
            // view.
            ExpandableListView.ChildClick += OnVehicleSelected;
        }

        private void ManageExpandableListView()
        {
            // The first call that finds scans creates the adapter. Later calls update it instead.
            if (Controller.ScansCollection.Count > 0)
            {
                if (Adapter == null)
                {
                    Adapter = new ScannerHistoryAdapter(PCL.CurrentActivity, Controller.ScansCollection);
                    ExpandableListView.SetAdapter(Adapter);
                }
                else
                {
                    Adapter.Update(Controller.ScansCollection);
                    // A re-inflated layout gives a new list view with no adapter while the Adapter
                    // field survives, so the adapter is reattached here.
                    if (ExpandableListView.Adapter == null)
                    {
                        ExpandableListView.SetAdapter(Adapter);
                    }
                }

                ExpandableListView.Visibility = ViewStates.Visible;
            }
            else
                ExpandableListView.Visibility = ViewStates.Gone;
        }

        void OnVehicleSelected(object sender, ExpandableListView.ChildClickEventArgs e)
        {
            // GetVehicle takes the child position first, then the group position.
            core.PCL.navigation.NavigateToVehicleFads(Adapter.GetVehicle(e.ChildPosition, e.GroupPosition));
        }

        #endregion
    }
}
