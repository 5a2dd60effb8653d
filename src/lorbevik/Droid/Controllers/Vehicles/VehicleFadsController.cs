/*
 * Creates the core VehicleFadsController for a vehicle and passes it VehicleFads_T as its view
 * when core.PCL.device.IsTablet is true, or VehicleFads_P otherwise, before the base constructor
 * runs.
 */
using core.Controllers.Vehicles;
using core.Interfaces.Controllers;
using core.Models;

namespace lorbevik.Droid.Controllers.Vehicles
{
    internal sealed class VehicleFadsController : core.Controllers.Vehicles.VehicleFadsController
    {
        #region Constructor
        public VehicleFadsController(Vehicle pVehicle) : base(pVehicle, BuildView()) { }
        #endregion

        #region Methods
        private static IView BuildView() => core.PCL.device.IsTablet ? new VehicleFads_T() : new VehicleFads_P();
        #endregion
    }
}
