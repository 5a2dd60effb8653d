/*
 * Drives the vehicle search screen: an index list of vehicles, a search bar, and two empty-state
 * panels whose visibility depends on the controller's VehiclesFilter. InflateView inflates the
 * layout a concrete subclass names and finds each child view. It then runs the Manage methods,
 * which set visibility from the filter's original and filtered counts; Reload repeats the
 * find-and-manage steps without reinflating. The search bar forwards queries to the filter, and
 * ending a search clears it. Selecting a row hides the keyboard and navigates to that vehicle. The
 * two sealed subclasses only supply layout and view ids.
 */
using Android.Views;
using Android.Widget;
using core;
using core.Enums.Controllers;
using core.Enums.Utils;
using core.Interfaces.Controllers;
using core.Interfaces.Navigation;
using core.Models;
using static core.PCL;
using core.Utils;
using lorbevik.Droid.Controllers.Vehicles.adapters;
using lorbevik.Droid.UIElements;
using lorbevik.Droid.Utils;
using System;

namespace lorbevik.Droid.Controllers.Vehicles
{
    using View = Android.Views.View;
    abstract class VehiclesView : View<VehiclesController>, IVehiclesView, IToolbarHidden, TextView.IOnEditorActionListener
    {
        /// <summary>
        /// Resource ids supplied by subclasses. The lookups below use them, so a subclass layout
        /// must contain views with those ids.
        /// </summary>
        protected abstract int Layout { get; }
        protected abstract int IndexListViewId { get; }
        protected abstract int SearchViewId { get; }

        protected RelativeLayout DataEmptyStateView;
        protected ImageView DataEmptyStateImageView;
        protected TextView DataEmptyStateTitleText;
        protected TextView DataEmptyStateDescriptionText;
        protected RelativeLayout SearchEmptyStateView;
        protected ImageView SearchEmptyStateImageView;
        protected TextView SearchEmptyStateTitleText;
        protected TextView SearchEmptyStateDescriptionText;

        protected UIIndexListView IndexListView;
        /// <summary>
        /// Created once by ManageIndexListView and kept afterwards, so later reloads update its
        /// data instead of replacing it.
        /// </summary>
        protected VehiclesAdapter Adapter;
        protected TextView TitleTextView;
        protected UISearchBarView UISearchView;

        protected EditText SearchViewInput;
        protected ImageView SearchViewSearchImageView;
        protected ImageView SearchViewCloseImageView;

        public override string TitleValue => "VehiclesSearch".Translate();

        protected VehiclesView()
        {
            RemoteDataRequired = false;
        }

        /// <summary>
        /// Reads fields that InflateView assigns, so it relies on the views having been found
        /// first.
        /// </summary>
        protected override void InflateViewTheme()
        {
            base.InflateViewTheme();

            InflateTitleViewTheme();
            InflateSearchViewTheme();
            InflateIndexListViewTheme();
            InflateDataEmptyStateViewTheme();

            Content.SetBackgroundColor(theme.ViewBackgroundPrimary.ToColor());
        }

        protected override void InflateView(LayoutInflater inflater, ViewGroup container)
        {
            // Inflated without attaching to the container; every find step that follows searches
            // inside Content.
            Content = inflater.Inflate(Layout, container, false);

            InflateTitleView();
            InflateDataEmptyStateView();
            InflateSearchEmptyStateView();
            InflateIndexListView();
            InflateSearchView();

            // The Manage steps come after every find step because they read the found views
            // together with the filter.
            ManageDataEmptyStateView();
            ManageSearchEmptyStateView();
            ManageIndexListView();
            ManageSearchView();

            // The base call runs last, after Content and all fields are assigned.
            base.InflateView(inflater, container);
        }

        protected override void ManageData() { }

        protected override void ManageView() { }

        /// <summary>
        /// Finds the views again and reapplies visibility, but does not reinflate Content, reset
        /// the title or reapply theme colours.
        /// </summary>
        public override void Reload()
        {
            InflateDataEmptyStateView();
            InflateSearchEmptyStateView();
            InflateIndexListView();
            InflateSearchView();

            ManageDataEmptyStateView();
            ManageSearchEmptyStateView();
            ManageIndexListView();
            ManageSearchView();
        }

        public override void OnResume()
        {
            base.OnResume();

            // Only on a return to an already inflated view: a non-empty saved search text is
            // written back into the search bar and OnSearchStarted runs, so the subclass hook sees
            // the restored search.
            if (!FirstInflate && !string.IsNullOrEmpty(Controller.VehiclesFilter.SearchText))
            {
                UISearchView.SetInput(Controller.VehiclesFilter.SearchText);
                OnSearchStarted();
            }
        }

        #region VehiclesView

        private void InflateTitleViewTheme()
        {
            TitleTextView.SetTextColor(theme.ViewTitleTextPrimary.ToColor());
        }

        private void InflateTitleView()
        {
            TitleTextView = Content.FindViewById<TextView>(Resource.Id.TitleTextView);
            TitleTextView.Text = TitleValue;
        }

        private void InflateDataEmptyStateViewTheme()
        {
            DataEmptyStateView.SetBackgroundColor(theme.ViewBackgroundPrimary.ToColor());
            DataEmptyStateTitleText.SetTextColor(theme.ViewTitleTextPrimary.ToColor());
            DataEmptyStateDescriptionText.SetTextColor(theme.ViewDescriptionTextPrimary.ToColor());
            DataEmptyStateImageView.SetImageDrawable(EImage.Image_List_Black.GetDrawable(Context, theme.ViewIconPrimary.ToColor()));
        }

        protected virtual void InflateDataEmptyStateView()
        {
            DataEmptyStateView = Content.FindViewById<RelativeLayout>(Resource.Id.DataEmptyStateView);
            DataEmptyStateImageView = DataEmptyStateView.FindViewById<ImageView>(Resource.Id.DataEmptyStateImageView);
            DataEmptyStateTitleText = DataEmptyStateView.FindViewById<TextView>(Resource.Id.DataEmptyStateTitleText);
            DataEmptyStateDescriptionText = DataEmptyStateView.FindViewById<TextView>(Resource.Id.DataEmptyStateDescriptionText);

            DataEmptyStateTitleText.Text = "VehiclesSearchDataEmptyStateTitle".Translate();
            DataEmptyStateDescriptionText.Text = "VehiclesSearchDataEmptyStateDescription".Translate();
        }

        public void ManageDataEmptyStateView()
        {
            // Shown only when the filter holds no vehicles at all.
            DataEmptyStateView.Visibility = Controller.VehiclesFilter.OriginalVehicles.Count <= 0 ? ViewStates.Visible : ViewStates.Gone;
        }

        protected virtual void InflateSearchEmptyStateView()
        {
            SearchEmptyStateView = Content.FindViewById<RelativeLayout>(Resource.Id.SearchEmptyStateView);

            // These ids match the data panel's, but the lookup is scoped to SearchEmptyStateView,
            // so it finds that panel's own children.
            SearchEmptyStateImageView = SearchEmptyStateView.FindViewById<ImageView>(Resource.Id.DataEmptyStateImageView);
            SearchEmptyStateTitleText = SearchEmptyStateView.FindViewById<TextView>(Resource.Id.DataEmptyStateTitleText);
            SearchEmptyStateDescriptionText = SearchEmptyStateView.FindViewById<TextView>(Resource.Id.DataEmptyStateDescriptionText);

            SearchEmptyStateImageView.SetImageDrawable(EImage.Image_Image_Search_Black.GetDrawable(Context, theme.ViewIconPrimary.ToColor()));
            SearchEmptyStateTitleText.Text = "VehiclesSearchSearchEmptyStateTitle".Translate();
            SearchEmptyStateDescriptionText.Text = "VehiclesSearchSearchEmptyStateDescription".Translate();
        }

        public void ManageSearchEmptyStateView()
        {
            // Shown only when there are vehicles but the current filter matches none. With 5
            // original and 0 filtered, this panel shows and the data panel stays hidden. With 0
            // original, this panel hides and the data panel shows.
            SearchEmptyStateView.Visibility = Controller.VehiclesFilter.FilteredVehicles.Count <= 0 &&
                                                  Controller.VehiclesFilter.OriginalVehicles.Count > 0 ? ViewStates.Visible : ViewStates.Gone;
        }

        private void InflateIndexListViewTheme() {
            IndexListView.SetBackgroundColor(theme.ViewBackgroundPrimary.ToColor());
            IndexListView.SetIndexColor(theme.ViewTitleTextPrimary.ToColor());
        }

        protected virtual void InflateIndexListView() {
            IndexListView = Content.FindViewById<UIIndexListView>(IndexListViewId);
            // Passing null clears the list's group indicator drawable.
            IndexListView.SetGroupIndicator(null);
            IndexListView.TextFilterEnabled = true;

            // Unsubscribing first keeps a single handler when Reload calls this again on the same
            // list.
            IndexListView.Touch -= OnIndexListViewTouched;
            IndexListView.Touch += OnIndexListViewTouched;
        }

        public void ManageIndexListView() {
            if (Adapter == null) {
                Adapter = new VehiclesAdapter(PCL.CurrentActivity, Controller.VehiclesFilter.FilteredVehicles, OnVehicleSelected);
                IndexListView.SetAdapter(Adapter);
            } else {
                Adapter.Update(Controller.VehiclesFilter.FilteredVehicles);

                // The list found again after Reload may have no adapter, so the existing adapter
                // is reattached.
                if (IndexListView.Adapter == null) {
                    IndexListView.SetAdapter(Adapter);
                }
            }

            // While filtering, the list follows the filtered count; otherwise it follows the
            // original count. Filtering with 3 matches out of 10 shows the list; filtering with 0
            // matches hides it.
            if (Controller.VehiclesFilter.IsFiltering) {
                IndexListView.Visibility = Controller.VehiclesFilter.FilteredVehicles.Count > 0 ? ViewStates.Visible : ViewStates.Gone;
            } else {
                IndexListView.Visibility = Controller.VehiclesFilter.OriginalVehicles.Count > 0 ? ViewStates.Visible : ViewStates.Gone;
            }
        }

        private void OnVehicleSelected(Vehicle pVehicle)
        {
            // The keyboard is hidden before navigating away from the screen.
            PCL.Device.HideKeyboard(SearchViewInput, PCL.CurrentActivity);

            core.PCL.navigation.NavigateToVehicleFads(pVehicle);
        }

        private void OnIndexListViewTouched(object sender, View.TouchEventArgs e)
        {
            if (UISearchView.IsActive)
            {
                UISearchView.HideKeyboard();
            }

            // Leaving the event unhandled lets the list still scroll and take taps after the
            // keyboard is dismissed.
            e.Handled = false;
        }

        #endregion

        #region UISearchView

        private void InflateSearchViewTheme()
        {
            SearchViewSearchImageView.SetImageDrawable(EImage.Icon_Search_Black.GetDrawable(Context, theme.ViewSearchIconPrimary.ToColor()));
            SearchViewCloseImageView.SetImageDrawable(EImage.Icon_Close_Black.GetDrawable(Context, theme.ViewSearchIconPrimary.ToColor()));

            UISearchView.InflateViewTheme(theme.ViewSearchBackgroundPrimary.ToColor(),
                                        theme.ViewSearchTextPrimary.ToColor(),
                                        theme.ViewSearchHintPrimary.ToColor(),
                                        theme.ViewSearchCancelPrimary.ToColor());
        }

        protected virtual void InflateSearchView()
        {
            SearchViewInput = Content.FindViewById<EditText>(Resource.Id.inputEditText);
            SearchViewSearchImageView = Content.FindViewById<ImageView>(Resource.Id.SearchViewSearchImageView);
            SearchViewCloseImageView = Content.FindViewById<ImageView>(Resource.Id.SearchViewCloseImageView);

            UISearchView = new UISearchBarView(Content.FindViewById(SearchViewId));
            // Queries go straight to the filter; the start and end hooks are this view's virtual
            // methods.
            UISearchView.OnSearch = Controller.VehiclesFilter.OnSearch;
            UISearchView.OnSearchStarted = OnSearchStarted;
            UISearchView.OnSearchEnded = OnSearchEnded;

            SearchViewInput.Hint = "VehiclesSearchSearchInputHint".Translate();
            UISearchView.SetCancelButtonText("VehiclesSearchCancelButton".Translate());
            // Makes the keyboard show a search action, which OnEditorAction receives because this
            // view is registered as the listener.
            SearchViewInput.ImeOptions = Android.Views.InputMethods.ImeAction.Search;
            SearchViewInput.SetOnEditorActionListener(this);
        }

        public virtual void ManageSearchView(bool pFromAppLink = false)
        {
            // The search bar is hidden when there are no vehicles to search.
            Content.FindViewById(SearchViewId).Visibility = Controller.VehiclesFilter.OriginalVehicles.Count > 0 ? ViewStates.Visible : ViewStates.Gone;

            // Restores the saved search text only when pFromAppLink is true; Reload and
            // InflateView pass the default false.
            if (!string.IsNullOrEmpty(Controller.VehiclesFilter.SearchText) && pFromAppLink)
            {
                UISearchView.SetInput(Controller.VehiclesFilter.SearchText);
                OnSearchStarted();
            }
        }

        protected virtual void OnSearchStarted() { }

        protected virtual void OnSearchEnded() { Controller.VehiclesFilter.OnClearSearch(); }

        public bool OnEditorAction(TextView v, [Android.Runtime.GeneratedEnum] Android.Views.InputMethods.ImeAction actionId, KeyEvent e)
        {
            // The search action only hides the keyboard and returns true to consume the event;
            // filtering itself comes through UISearchView.OnSearch. Other actions return false for
            // default handling.
            if (actionId == Android.Views.InputMethods.ImeAction.Search)
            {
                PCL.Device.HideKeyboard(SearchViewInput, PCL.CurrentActivity);
                return true;
            }

            return false;
        }

        #endregion
    }

    /// <summary>
    /// Concrete screen that uses its own layout with the shared list and search view ids.
    /// </summary>
    sealed class VehiclesView_P : VehiclesView
    {
        protected override int Layout => Resource.Layout.VehiclesView_P;
        protected override int IndexListViewId => Resource.Id.IndexListView;
        protected override int SearchViewId => Resource.Id.SearchView;
    }

    sealed class VehiclesView_T : VehiclesView
    {
        protected override int Layout => Resource.Layout.VehiclesView_T;
        protected override int IndexListViewId => Resource.Id.IndexListView;
        protected override int SearchViewId => Resource.Id.SearchView;
    }
}
