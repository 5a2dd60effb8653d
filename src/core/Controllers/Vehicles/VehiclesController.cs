using System.Collections.Generic;
using System.Linq;
using core.Events;
using core.Interfaces.Controllers;
using System;
using core.Enums.Models;
using core.Models;
using core.Utils;

namespace core.Controllers.Vehicles
{
    /// <summary>
    /// Holds the full model-sorted vehicle collection and the current filtered view of it, together
    /// with the search text, energy and minimum-year criteria.
    /// </summary>
    internal class VehiclesFilter
    {
        /// <summary>
        /// The original list of vehicles by brand.
        /// </summary>
        public VehicleCollection OriginalVehicles { get; private set; }

        /// <summary>
        /// The list of filtered vehicles by brand.
        /// </summary>
        public VehicleCollection FilteredVehicles { get; private set; }

        /// <summary>
        /// List of selected energies.
        /// </summary>
        public List<EVehicleEnergy> SelectedEnergies { get; set; }

        /// <summary>
        /// List of available energies.
        /// </summary>
        public List<EVehicleEnergy> Energies { get; set; }

        /// <summary>
        /// Min year of vehicle.
        /// </summary>
        public int? MinYear { get; set; }

        public Action? OnClearCallback { get; private set; }

        public Action? OnFilterCallback { get; private set; }

        public string SearchText { get; private set; }

        public bool IsFiltering { get; private set; }

        public VehiclesFilter(Action pOnClearCallback, Action pOnFilterCallback)
        {
            OnClearCallback = pOnClearCallback;
            OnFilterCallback = pOnFilterCallback;
            // Two separate collections are built so that filtering replaces FilteredVehicles
            // without touching OriginalVehicles.
            OriginalVehicles = new VehicleCollection(PCL.storage.Vehicles.Values.OrderBy(x => x.Model).AsEnumerable());
            FilteredVehicles = new VehicleCollection(PCL.storage.Vehicles.Values.OrderBy(x => x.Model).AsEnumerable());
            Energies = Enum.GetValues(typeof(EVehicleEnergy)).Cast<EVehicleEnergy>().ToList();
            SelectedEnergies = new List<EVehicleEnergy>();
        }

        /// <summary>
        /// The collections are rebuilt from storage, and a running search or filter is applied
        /// again to the new vehicles.
        /// </summary>
        public void Refresh()
        {
            OriginalVehicles = new VehicleCollection(PCL.storage.Vehicles.Values.OrderBy(x => x.Model).AsEnumerable());
            FilteredVehicles = IsFiltering ? new VehicleCollection(OriginalVehicles.Filter(SearchText, SelectedEnergies, MinYear)) : new VehicleCollection(PCL.storage.Vehicles.Values.OrderBy(x => x.Model).AsEnumerable());
        }

        public void OnClear()
        {
            IsFiltering = false;
            // Clearing keeps the search text and only drops the energy and year criteria from the
            // result; the selections themselves stay stored.
            FilteredVehicles = new VehicleCollection(OriginalVehicles.Filter(SearchText));
            OnClearCallback?.Invoke();
        }

        public void OnFilter()
        {
            IsFiltering = true;
            FilteredVehicles = new VehicleCollection(OriginalVehicles.Filter(SearchText, SelectedEnergies, MinYear));
            OnFilterCallback?.Invoke();
        }

        public void OnSearch(string pText)
        {
            SearchText = pText;
            OnFilter();
        }

        public void OnClearSearch()
        {
            // The year and energy criteria are reset before filtering, so only an empty search
            // applies afterwards.
            SearchText = string.Empty;
            MinYear = null;
            SelectedEnergies.Clear();
            OnFilter();
        }
    }

    internal abstract class VehiclesController : Controller<IVehiclesView>, IVehiclesController
    {
        /// <summary>
        /// The list management filter.
        /// </summary>
        public VehiclesFilter VehiclesFilter { get; private set; }

        public VehiclesController(IView pView) : base(pView)
        {

        }

        public override void Initialize()
        {
            base.Initialize();
            VehiclesFilter = new VehiclesFilter(OnClear, OnFilter);
        }

        public void Reload()
        {
            View.Reload();
        }

        /// <summary>
        /// On clear clicked callback.
        /// </summary>
        private void OnClear()
        {
            // Manage search empty state and index list views.
            View.ManageSearchEmptyStateView();
            View.ManageIndexListView();

            // Manage search view.
            View.ManageSearchView(false);
        }

        /// <summary>
        /// On filter clicked callback.
        /// </summary>
        private void OnFilter()
        {
            // Manage search empty state and index list views.
            View.ManageSearchEmptyStateView();
            View.ManageIndexListView();

            // Manage search view.
            View.ManageSearchView(false);
        }

        public override void CatchEvent(Event pEvent)
        {
            base.CatchEvent(pEvent);

            if (pEvent is DataUpdatedEvent || pEvent is DataManagedEvent || pEvent is LanguageChangedEvent)
            {
                // The filter is refreshed before the view reloads so the reload shows the new
                // storage contents.
                VehiclesFilter.Refresh();
                Reload();
            }

            if (pEvent is AppLinkVehiclesSearchEvent)
            {
                AppLinkVehiclesSearchEvent tempEvent = pEvent as AppLinkVehiclesSearchEvent;
                // An app link replaces the previous energy selection instead of adding to it.
                VehiclesFilter.SelectedEnergies.Clear();
                VehiclesFilter.MinYear = tempEvent.MinYear;
                // The raw energy value is cast to the enum without a range check.
                if (tempEvent.Energy.HasValue) VehiclesFilter.SelectedEnergies.Add((EVehicleEnergy)tempEvent.Energy.Value);
                VehiclesFilter.OnSearch(tempEvent.Model);
                View.ManageSearchView(true);
                if (VehiclesFilter.FilteredVehicles != null && VehiclesFilter.FilteredVehicles.Count > 0)
                {
                    // The app opens the rescue sheets directly only when exactly one vehicle matches.
                    if (VehiclesFilter.FilteredVehicles.Sum(x => x.Value.Count()) == 1)
                    {
                        PCL.navigation.NavigateToVehicleFads(VehiclesFilter.FilteredVehicles.ElementAt(0).Value.ElementAt(0));
                    }
                }
            }

            if (pEvent is VehicleFavoriteFromVehicleFavoriteDeletedEvent)
            {
                Reload();
            }
        }
    }
}
