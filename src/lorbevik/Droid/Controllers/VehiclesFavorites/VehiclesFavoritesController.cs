/*
 * Builds the platform favorites controller and picks its view once, at construction. A device that
 * reports itself as a tablet gets the tablet layout variant, and any other device gets the phone
 * variant.
 */
using AndroidX.RecyclerView.Widget;
using AndroidX.ViewPager.Widget;
using core.Controllers.VehiclesFavorites;
using core.Enums.Utils;
using core.Interfaces.Controllers;
using core.Interfaces.Navigation;
using core.Models;
using static core.PCL;
using core.Utils;
using lorbevik.Droid.UIElements;

namespace lorbevik.Droid.Controllers.VehiclesFavorites
{
    internal sealed class VehiclesFavoritesController : core.Controllers.VehiclesFavorites.VehiclesFavoritesController
    {
        public VehiclesFavoritesController() : base(BuildView())
        {
        }

        private static IView BuildView()
        {
            if (device.IsTablet)
                return new VehiclesFavoritesView_T();
            else
                return new VehiclesFavoritesView_P();
        }
    }
}
