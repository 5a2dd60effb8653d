/*
 * Holds the stored vehicles whose id matches any favorite record. The list is built in Initialize
 * and rebuilt by Reload whenever a favorite or language event reaches CatchEvent.
 */
using System.Linq;
using System.Collections.Generic;
using core.Events;
using core.Interfaces.Controllers;
using core.Models;

namespace core.Controllers.VehiclesFavorites
{
    internal abstract class VehiclesFavoritesController : Controller<IVehiclesFavoritesView>, IVehiclesFavoritesController
    {
        /// <summary>
        /// The data source to manage.
        /// </summary>
        public List<Vehicle> VehiclesFavorites { get; private set; }

        public VehiclesFavoritesController(IView pView) : base(pView)
        {

        }
        public override void Initialize()
        {
            base.Initialize();
            // Each vehicle appears at most once even if several favorite records name it, because
            // the filter runs over vehicles; order follows the storage Values enumeration. The
            // list stays null until Initialize runs.
            VehiclesFavorites = PCL.storage.Vehicles.Values
                                .Where(x => PCL.storage.VehiclesFavorites
                                       .Any(y => y.VehicleId == x.Id))
                                .ToList();
        }

        public void Reload()
        {
            VehiclesFavorites = PCL.storage.Vehicles.Values
                                .Where(x => PCL.storage.VehiclesFavorites
                                       .Any(y => y.VehicleId == x.Id))
                                .ToList();

            // Runs after the list is rebuilt so the view reads the new one.
            View.Reload();
        }

        public override void CatchEvent(Event pEvent)
        {
            base.CatchEvent(pEvent);

            if (pEvent is VehicleFavoriteAddedEvent
                || pEvent is VehicleFavoriteDeletedEvent
                || pEvent is VehicleFavoriteFromVehicleFavoriteDeletedEvent
                || pEvent is LanguageChangedEvent)
            {
                Reload();
            }
        }
    }
}
