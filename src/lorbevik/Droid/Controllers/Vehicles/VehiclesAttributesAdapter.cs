/*
 * Feeds a list of attribute elements to a RecyclerView: each row is inflated from
 * VehicleAttributeViewHolder and gets the element at its position through
 * VehiclesAttributeViewHolder.SetData.
 */
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using core.Models;
using lorbevik.Droid.Utils;

namespace lorbevik.Droid.Controllers.Vehicles
{
    internal class VehiclesAttributesAdapter : RecyclerView.Adapter
    {
        #region Attributes
        private readonly List<Tuple<string, Tuple<int, int, int>, Tuple<int, int, int>>> elements;
        #endregion

        #region COnstructor
        /// <summary>
        /// Keeps the caller's list by reference; it is not copied.
        /// </summary>
        public VehiclesAttributesAdapter(List<Tuple<string,Tuple<int, int, int>,Tuple<int, int, int> >> pElements) => this.elements = pElements;
        #endregion
        
        #region Properties
        /// <summary>
        /// A null list counts as zero items, so nothing is bound.
        /// </summary>
        public override int ItemCount => this.elements?.Count ?? 0;
        #endregion

        #region Methods
        /// <summary>
        /// Each row is inflated without being attached to pParent; RecyclerView adds it itself.
        /// </summary>
        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup pParent, int pViewType) => new VehiclesAttributeViewHolder(LayoutInflater.From(pParent.Context).Inflate(Resource.Layout.VehicleAttributeViewHolder, pParent, false));
        
        public override void OnBindViewHolder(RecyclerView.ViewHolder pHolder, int pPosition)
        {
            // Holders of any other type are left unbound.
            if (pHolder is VehiclesAttributeViewHolder vehicleAttributeViewHolder) vehicleAttributeViewHolder.SetData(this.elements[pPosition]);
        }
        #endregion
    }
    
}
