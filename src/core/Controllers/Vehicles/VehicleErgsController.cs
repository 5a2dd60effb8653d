/*
 * Binds one vehicle to its stored erg list and its brand when the controller is built; nothing
 * here reloads them afterwards, so later storage changes reach Ergs only through the same list
 * object.
 */
using System.Collections.Generic;
using core.Utils;
using core.Models;
using core.Interfaces.Controllers;

namespace core.Controllers.Vehicles
{
    internal abstract class VehicleErgsController : Controller<IVehicleErgsView>, IVehicleErgsController
    {
        /// <summary>
        /// The data source to manage.
        /// </summary>
        public List<Erg> Ergs { get; private set; }

        /// <summary>
        /// The vehicle.
        /// </summary>
        public Vehicle Vehicle { get; private set; }

        /// <summary>
        /// The vehicle brand.
        /// </summary>    
        public Brand Brand { get; private set; }

        public VehicleErgsController(Vehicle pVehicle, IView pView) : base(pView)
        {
            Vehicle = pVehicle;

            // When the vehicle id is a key, Ergs is the stored list itself and shares changes with
            // storage; otherwise it is a new empty list that is never added to storage.
            if (PCL.storage.Ergs.ContainsKey(Vehicle.Id))
            {
                Ergs = PCL.storage.Ergs[Vehicle.Id];
            }
            else
            {
                Ergs = new List<Erg>();
            }

            Brand = PCL.storage.Brands.GetElementOrDefault(Vehicle.BrandId, null);
        }
    }
}
