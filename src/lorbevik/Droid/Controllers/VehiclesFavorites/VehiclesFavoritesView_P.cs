/*
 * Phone variant that supplies the phone favorites layout to the shared view.
 */
namespace lorbevik.Droid.Controllers.VehiclesFavorites
{
    internal sealed class VehiclesFavoritesView_P : VehiclesFavoritesView
    {
        protected override int Layout => Resource.Layout.LayoutPage_VehiclesFavorites;
    }
}
