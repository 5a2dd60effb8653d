/*
 * Builds the core VehicleErgsController for a vehicle and gives it a view: VehicleErgs_T when
 * core.PCL.device.IsTablet is true, otherwise VehicleErgs_P, created before the base constructor
 * runs.
 */
using core.Controllers.Vehicles;
using core.Interfaces.Controllers;
using core.Models;

namespace lorbevik.Droid.Controllers.Vehicles
{
    internal sealed class VehicleErgsController : core.Controllers.Vehicles.VehicleErgsController
    {
        #region Constructor
        public VehicleErgsController(Vehicle pVehicle) : base(pVehicle, BuildView()) { }
        #endregion

        #region Methods
        private static IView BuildView() => core.PCL.device.IsTablet ? new VehicleErgs_T() : new VehicleErgs_P();
        #endregion
    }
}
