/*
 * Shows the favorite vehicles as a vertical list with a title above it, and an empty-state panel
 * in its place when there are none. Subclasses only supply the layout resource. Inflation finds
 * every child view first, then sets visibility and the list adapter from the controller's
 * favorites. Only after that does the base apply colors, since theming touches those views. Reload
 * repeats the visibility and adapter steps, and tapping a row navigates to that vehicle.
 */
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using core.Controllers.VehiclesFavorites;
using core.Enums.Utils;
using core.Interfaces.Controllers;
using core.Interfaces.Navigation;
using core.Utils;
using Google.Android.Material.TabLayout;
using lorbevik.Droid.Interfaces;
using lorbevik.Droid.Utils;
using Xamarin.Essentials;
using Vehicle = core.Models.Vehicle;

namespace lorbevik.Droid.Controllers.VehiclesFavorites
{
    internal abstract class VehiclesFavoritesView : View<VehiclesFavoritesController>, IVehiclesFavoritesView, IPagerView, IToolbarHidden
    {
        protected TextView TitleTextView { get; private set; }
        
        protected RelativeLayout DataEmptyStateView { get; private set; }
        protected ImageView DataEmptyStateImageView { get; private set; }
        protected TextView DataEmptyStateTitleText { get; private set; }
        protected TextView DataEmptyStateDescriptionText { get; private set; }
        
        protected RecyclerView RecyclerView { get; private set; }
        protected VehiclesFavoritesRecyclerViewAdapter VehiclesFavoritesRecyclerViewAdapter { get; private set; }
        
        protected abstract int Layout { get; }
        public override string TitleValue => "VehiclesFavorites".Translate();

        protected VehiclesFavoritesView()
        {
            // No remote data is needed, so the base adds the content straight away instead of
            // waiting behind the loader.
            RemoteDataRequired = false;
        }

        protected override void InflateViewTheme()
        {
            base.InflateViewTheme();
            
            InflateTitleViewTheme();
            InflateDataEmptyStateViewTheme();
            InflateRecyclerViewTheme();
            
            Content.SetBackgroundColor(core.PCL.theme.ViewBackgroundPrimary.ToColor());
        }

        protected override void InflateView(LayoutInflater inflater, ViewGroup container)
        {
            // Content must be set before the lookups below, which all search inside it.
            Content = inflater.Inflate(Layout, container, false);
            
            InflateTitleView();
            InflateDataEmptyStateView();
            InflateRecyclerView();
            
            ManageTitleView();
            ManageDataEmptyStateView();
            ManageRecyclerView();

            // Called last because the base runs InflateViewTheme, which colors the views found
            // above; calling it first would reach null properties.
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
            
            // Re-reads the favorites count and list, so visibility and rows follow changes made
            // since inflation.
            ManageTitleView();
            ManageDataEmptyStateView();
            ManageRecyclerView();
        }

        // Title View

        private void InflateTitleViewTheme()
        {
            TitleTextView.SetTextColor(core.PCL.theme.ViewTitleTextPrimary.ToColor());
        }

        private void InflateTitleView()
        {
            TitleTextView = Content.FindViewById<TextView>(Resource.Id.title_textview);
            TitleTextView.Text = TitleValue;
        }

        private void ManageTitleView()
        {
            // Hidden exactly when the empty-state panel is shown: a count of 0 gives Gone here and
            // Visible there.
            TitleTextView.Visibility = Controller.VehiclesFavorites.Count <= 0 ? ViewStates.Gone : ViewStates.Visible;
        }
        
        
        // Data Empty State View

        private void InflateDataEmptyStateViewTheme()
        {
            DataEmptyStateView.SetBackgroundColor(core.PCL.theme.ViewBackgroundPrimary.ToColor());
            DataEmptyStateTitleText.SetTextColor(core.PCL.theme.ViewTitleTextPrimary.ToColor());
            DataEmptyStateDescriptionText.SetTextColor(core.PCL.theme.ViewDescriptionTextPrimary.ToColor());
            
            // The empty-state icon is tinted with the theme's icon color each time the theme is
            // applied.
            DataEmptyStateImageView.SetImageDrawable(EImage.Image_Favorite_Black.GetDrawable(Context, core.PCL.theme.ViewIconPrimary.ToColor()));
        }
        
        private void InflateDataEmptyStateView()
        {
            DataEmptyStateView = Content.FindViewById<RelativeLayout>(Resource.Id.mLayoutDataEmptyState);
            DataEmptyStateImageView = DataEmptyStateView.FindViewById<ImageView>(Resource.Id.mImage);
            DataEmptyStateTitleText = DataEmptyStateView.FindViewById<TextView>(Resource.Id.mTitle);
            DataEmptyStateDescriptionText = DataEmptyStateView.FindViewById<TextView>(Resource.Id.mDescription);
            
            // These texts are set once at inflation; only visibility changes afterwards.
            DataEmptyStateTitleText.Text = "VehiclesFavoritesDataEmptyStateTitle".Translate();
            DataEmptyStateDescriptionText.Text = "VehiclesFavoritesDataEmptyStateDescription".Translate();
        }

        private void ManageDataEmptyStateView()
        {
            DataEmptyStateView.Visibility = Controller.VehiclesFavorites.Count <= 0 ? ViewStates.Visible : ViewStates.Gone;
        }

        
        // Recycler View

        private void InflateRecyclerViewTheme()
        {
            RecyclerView.SetBackgroundColor(core.PCL.theme.ViewBackgroundPrimary.ToColor());
        }
        
        private void InflateRecyclerView()
        {
            RecyclerView = Content.FindViewById<RecyclerView>(Resource.Id.mListRecyclerView);

            var layoutManager = new LinearLayoutManager(PCL.CurrentActivity, LinearLayoutManager.Vertical, false);

            // Tells the list that its own size does not depend on its items, so item changes do
            // not re-measure the list itself.
            RecyclerView.HasFixedSize = true;
            RecyclerView.SetLayoutManager(layoutManager);
        }
        
        private void ManageRecyclerView()
        {
            // The first call creates the adapter with the current favorites and the row tap
            // handler. Later calls, such as from Reload, pass the fresh list to the existing
            // adapter.
            if (VehiclesFavoritesRecyclerViewAdapter == null)
            {
                VehiclesFavoritesRecyclerViewAdapter = new VehiclesFavoritesRecyclerViewAdapter(Controller.VehiclesFavorites, OnVehicleSelected);
                RecyclerView.SetAdapter(VehiclesFavoritesRecyclerViewAdapter);
            }
            else
            {
                VehiclesFavoritesRecyclerViewAdapter.Update(Controller.VehiclesFavorites);

                // A rebuilt view finds a new RecyclerView with no adapter, so the kept adapter is
                // attached again.
                if (RecyclerView.GetAdapter() == null)
                {
                    RecyclerView.SetAdapter(VehiclesFavoritesRecyclerViewAdapter);
                }
            }
        }

        private void OnVehicleSelected(Vehicle pVehicle)
        {
            // Called by the adapter for a tapped row and hands that vehicle to shared navigation
            // through NavigateToVehicleFads.
            core.PCL.navigation.NavigateToVehicleFads(pVehicle);
        }
    }
}
