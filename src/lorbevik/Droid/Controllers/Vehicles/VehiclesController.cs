/*
 * Picks the tablet or phone vehicles view once, when constructed, and hands it to the shared
 * vehicles controller.
 */
using core.Interfaces.Controllers;

namespace lorbevik.Droid.Controllers.Vehicles
{
    internal sealed class VehiclesController : core.Controllers.Vehicles.VehiclesController
    {
        public VehiclesController() : base(BuildView())
        {
        }

        private static IView BuildView()
        {
            if (core.PCL.device.IsTablet == true)
            {
                return new VehiclesView_T();
            }
            return new VehiclesView_P();
        }
    }
}
