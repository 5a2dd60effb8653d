/*
 * Tablet variant that supplies the tablet-specific favorites layout to the shared view.
 */
namespace lorbevik.Droid.Controllers.VehiclesFavorites
{
    internal sealed class VehiclesFavoritesView_T : VehiclesFavoritesView
    {
        protected override int Layout => Resource.Layout.LayoutPage_VehiclesFavorites_T;
    }
}
