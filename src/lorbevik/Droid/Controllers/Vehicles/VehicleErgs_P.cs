/*
 * Concrete VehicleErgsView that VehicleErgsController picks when the device is not a tablet. It
 * supplies the VehicleERGsView_P layout and creates a VehicleInformationsModalView_P only if none
 * is stored yet, so re-inflation keeps the existing modal.
 */
using core.Models;
using lorbevik.Droid.Controllers.Vehicles.Modals;

namespace lorbevik.Droid.Controllers.Vehicles
{
    internal sealed class VehicleErgs_P : VehicleErgsView
    {
        #region Properties
        protected override int Layout => Resource.Layout.VehicleERGsView_P;
        #endregion
        
        #region Methods
        public override void InflateModalsView()
        {
            if (this.VehicleInformationsModalView == null)
                this.VehicleInformationsModalView = new VehicleInformationsModalView_P(this.Controller.Vehicle, this.Controller.Brand, this);
        }
        #endregion
    }
}
