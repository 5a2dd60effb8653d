/*
 * RecyclerView adapter that lists favorite vehicles using the shared vehicle-search row. Each row
 * shows the vehicle, its brand looked up from storage, a chevron and a favorite marker. A row tap
 * goes to the supplied selection callback. A favorite change on a row fires a
 * VehicleFavoriteFromVehicleFavoriteDeletedEvent. Update replaces the whole list and redraws every
 * row.
 */
using System;
using System.Collections.Generic;
using AndroidX.RecyclerView.Widget;
using Android.Views;
using core.Models;
using core.Utils;
using lorbevik.Droid.Controllers.Vehicles;
using static core.PCL;

namespace lorbevik.Droid.Controllers.VehiclesFavorites
{
    internal class VehiclesFavoritesRecyclerViewAdapter : RecyclerView.Adapter
    {
        private Action<Vehicle> OnElementSelected;
        private List<Vehicle> elements;

        public VehiclesFavoritesRecyclerViewAdapter(List<Vehicle> pElements, Action<Vehicle> pOnElementSelected)
        {
            elements = pElements;
            OnElementSelected = pOnElementSelected;
        }

        public void Update(List<Vehicle> pElements)
        {
            elements = pElements;
            NotifyDataSetChanged();
        }

        #region RecyclerView.Adapter

        public override int ItemCount
        {
            // A null list yields zero rows.
            get { return elements == null ? 0 : elements.Count; }
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            // The row is inflated with the parent's context and without attaching to the parent,
            // because RecyclerView adds row views itself. Phones get the standard layout and every
            // other device gets the alternate layout.
            return new VehicleSearchItemViewHolder(LayoutInflater.From(parent.Context).Inflate(device.IsPhone ? Resource.Layout.vehicle_search_item_layout : Resource.Layout.vehicle_search_item_layout_alt, parent, false));
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            VehicleSearchItemViewHolder vehicleSearchItemViewHolder = holder as VehicleSearchItemViewHolder;

            // The as cast gives null for any other holder type, and such holders are left unbound.
            if (vehicleSearchItemViewHolder != null)
            {
                vehicleSearchItemViewHolder.SetData(elements[position], storage.Brands.GetElementOrDefault(elements[position].BrandId), OnElementSelected, displayChevron: true, isFavoriteVehicle: true, onFavoriteVehicleUpdate: onFavoriteVehicleUpdate);
            }
        }

        #endregion

        #region CallBack

        private void onFavoriteVehicleUpdate()
        {
            // The event carries no vehicle, so listeners must reload their own data.
            core.PCL.FireEvent(new core.Events.VehicleFavoriteFromVehicleFavoriteDeletedEvent());
        }

        #endregion
    }
}
