/*
 * Concrete VehicleErgsView that VehicleErgsController picks on a tablet. It supplies the
 * VehicleERGsView_T layout and creates a VehicleInformationsModalView_T only when no modal is
 * stored, so later inflations reuse the first one.
 */
using core.Models;
using lorbevik.Droid.Controllers.Vehicles.Modals;

namespace lorbevik.Droid.Controllers.Vehicles
{
    internal sealed class VehicleErgs_T : VehicleErgsView
    {
        #region Properties
        protected override int Layout => Resource.Layout.VehicleERGsView_T;
        #endregion
        
        #region Methods
        public override void InflateModalsView()
        {
            if (this.VehicleInformationsModalView == null)
                this.VehicleInformationsModalView = new VehicleInformationsModalView_T(this.Controller.Vehicle, this.Controller.Brand, this);
        }
        #endregion
    }
}
