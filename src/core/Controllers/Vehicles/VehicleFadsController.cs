using System.Collections.Generic;
using core.Utils;
using core.Models;
using core.Interfaces.Controllers;

namespace core.Controllers.Vehicles
{
    internal abstract class VehicleFadsController : Controller<IVehicleFadsView>, IVehicleFadsController
    {
        /// <summary>
        /// The data source to manage.
        /// </summary>
        public List<Fad> Fads { get; private set; }

        /// <summary>
        /// The vehicle.
        /// </summary>
        public Vehicle Vehicle { get; private set; }

        /// <summary>
        /// The vehicle brand.
        /// </summary>    
        public Brand Brand { get; private set; }

        /// <summary>
        /// If the vehicle has an analysis.
        /// </summary>
        public bool VehicleHasErgs { get; private set; }

        /// <summary>
        /// Vehicle is favorite.
        /// </summary>
        public bool IsFavorite { get; private set; }

        public VehicleFadsController(Vehicle pVehicle, IView pView) : base(pView)
        {
            Vehicle = pVehicle;

            // A vehicle without rescue sheets gets an empty list, so Fads is never null.
            if (PCL.storage.Fads.ContainsKey(Vehicle.Id))
            {
                Fads = PCL.storage.Fads[Vehicle.Id];
            }
            else
            {
                Fads = new List<Fad>();
            }

            Brand = PCL.storage.Brands.GetElementOrDefault(Vehicle.BrandId, null);

            // Computed once at construction, so guides added later are not reflected here.
            VehicleHasErgs = PCL.storage.Ergs.ContainsKey(Vehicle.Id);
        }

        /// <summary>
        /// Navigate to erg clicked in toolbar if an analysis exist for this vehicle.
        /// </summary>
        /// <returns>The result of action.</returns>
        public bool OnToolbarErgClick()
        {
            // The navigation call is made whether or not VehicleHasErgs is true.
            return PCL.navigation.NavigateToVehicleErgs(Vehicle);
        }
    }
}
