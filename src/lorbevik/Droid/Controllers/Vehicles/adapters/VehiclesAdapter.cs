/*
 * Feeds an ExpandableListView from a VehicleCollection, with each group shown as an upper-cased
 * header and each child as a vehicle row. Rows reuse recycled views through holders kept in the
 * view Tag, and each child row is given the vehicle, its brand from storage, whether it is a
 * favorite, and callbacks that refresh the list or raise favorite added or deleted events. The
 * adapter also acts as an ISectionIndexer: GetSections exposes the collection's indexer letters,
 * and GetPositionForSection maps a letter back to the first group whose header equals it. Update
 * swaps in a new collection and asks the list to rebuild.
 */
using System;
using Android.Content.Res;
using Android.Views;
using Android.Widget;
using Android.Graphics;
using Android.Graphics.Drawables;
using System.Linq;
using Android.App;
using core.Events;
using core.Models;
using core;
using core.Utils;
using core.Enums.Utils;

namespace lorbevik.Droid.Controllers.Vehicles.adapters
{
    using View = Android.Views.View;
    internal class VehiclesAdapter : BaseExpandableListAdapter, ISectionIndexer
    {

        #region Properties

        protected Activity Context { get; private set; }
        protected VehicleCollection Elements { get; private set; }
        /// <summary>
        /// Passed to every child row holder, which decides when to call it with its vehicle.
        /// </summary>
        private Action<Vehicle> OnElementSelected;

        #endregion

        #region Constructors

        public VehiclesAdapter(Activity pContext, VehicleCollection pElements, Action<Vehicle> pOnElementSelected)
        {
            Context = pContext;
            Elements = pElements;
            OnElementSelected = pOnElementSelected;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Replaces the whole collection and calls NotifyDataSetChanged so the list redraws groups
        /// and children from the new data.
        /// </summary>
        public void Update(VehicleCollection pElements)
        {
            Elements = pElements;
            NotifyDataSetChanged();
        }

        /// <summary>
        /// A null collection reports zero groups, so the list stays empty until Update supplies
        /// data.
        /// </summary>
        public override int GroupCount => Elements == null ? 0 : Elements.Count;

        /// <summary>
        /// Upper-cased so the header shown matches the form GetPositionForSection compares against
        /// indexer letters.
        /// </summary>
        public string GetGroupHeader(int pPosition)
        {
            return Elements.GroupAt(pPosition).ToUpper();
        }

        public override int GetChildrenCount(int pGroupPosition)
        {
            return Elements.GetGroupCountAt(pGroupPosition);
        }

        /// <summary>
        /// Takes the child position first and the group position second, the reverse of
        /// Elements.GetElement.
        /// </summary>
        public Vehicle GetVehicle(int pChildPosition, int pGroupPosition)
        {
            return Elements.GetElement(pGroupPosition, pChildPosition);
        }

        /// <summary>
        /// Every time a header is drawn its group is expanded, so all groups stay open and the list
        /// behaves like a flat list with section headers.
        /// </summary>
        public override View GetGroupView(int groupPosition, bool isExpanded, View convertView, ViewGroup parent)
        {
            VehicleSearchHeaderViewHolder holder = null;

            // Inflate once and keep the holder in Tag; a recycled view reuses its holder instead
            // of looking its children up again.
            if (convertView == null)
            {
                 convertView = Context.LayoutInflater.Inflate(Resource.Layout.vehicle_search_header_layout, null);
                holder = new VehicleSearchHeaderViewHolder(convertView);
                convertView.Tag = holder;
            }
            else
                holder = (VehicleSearchHeaderViewHolder)convertView.Tag;

            ((ExpandableListView)parent).ExpandGroup(groupPosition);
            holder.SetData(GetGroupHeader(groupPosition));

            return convertView;
        }

        public override View GetChildView(int groupPosition, int childPosition, bool isLastChild, View convertView, ViewGroup parent)
        {
            VehicleSearchItemViewHolder holder = null;

            if (convertView == null)
            {
                // Phones use vehicle_search_item_layout and other devices the alternate layout; a
                // recycled view keeps whichever layout it was inflated with.
                convertView = Context.LayoutInflater.Inflate(
                    PCL.device.IsPhone ? Resource.Layout.vehicle_search_item_layout : Resource.Layout.vehicle_search_item_layout_alt, null);
                holder = new VehicleSearchItemViewHolder(convertView);
                convertView.Tag = holder;
            }
            else
                holder = (VehicleSearchItemViewHolder)convertView.Tag;

            var vehicle = Elements.GetElement(groupPosition, childPosition);
            // The favorite flag is true when any stored favorite has this vehicle's Id; the
            // callbacks let the row refresh this list and raise a VehicleFavoriteAddedEvent or
            // VehicleFavoriteDeletedEvent.
            holder.SetData(
                vehicle,
                PCL.storage.Brands.GetElementOrDefault(vehicle.BrandId),
                OnElementSelected,
                true,
                PCL.storage.VehiclesFavorites.Any(x => x.VehicleId == vehicle.Id),
                new Action(() => NotifyDataSetChanged()),
                new Action(() => PCL.FireEvent(new VehicleFavoriteAddedEvent())),
                new Action(() => PCL.FireEvent(new VehicleFavoriteDeletedEvent()))
            );

            return convertView;
        }

        /// <summary>
        /// Finds the letter for the section in the indexer and scans group headers in order for an
        /// exact match, returning the first match or -1. For example, with indexer ["A", "B"] and
        /// headers "A", "C", "B", section 1 gives "B" and returns group 2.
        /// </summary>
        public int GetPositionForSection(int section)
        {
            var indexer = Elements.GetIndexer();
            string letter = indexer[section];
            for (int i = 0; i < Elements.Count; ++i)
            {
                string name = GetGroupHeader(i);
                if (name.Equals(letter))
                    return i;
            }
            return -1;
        }

        /// <summary>
        /// Every position maps to section 0.
        /// </summary>
        int ISectionIndexer.GetSectionForPosition(int position)
        {
            return 0;
        }

        Java.Lang.Object[] ISectionIndexer.GetSections()
        {
            // A null collection gives no sections; each letter is wrapped in Java.Lang.String
            // because the Java side needs Java objects.
            string[] sections = Elements == null ? new string[0] : Elements.GetIndexer();
            Java.Lang.Object[] result = new Java.Lang.Object[sections.Length];
            for (int i = 0; i < result.Length; ++i)
                result[i] = new Java.Lang.String(sections[i]);
            return result;
        }

        /// <summary>
        /// Returns no Java object; rows are built from Elements directly in GetChildView.
        /// </summary>
        public override Java.Lang.Object GetChild(int groupPosition, int childPosition)
        {
            return null;
        }

        /// <summary>
        /// Ids are just positions, matching HasStableIds being false.
        /// </summary>
        public override long GetChildId(int groupPosition, int childPosition)
        {
            return childPosition;
        }

        public override Java.Lang.Object GetGroup(int groupPosition)
        {
            return null;
        }

        public override long GetGroupId(int groupPosition)
        {
            return groupPosition;
        }

        public override bool IsChildSelectable(int groupPosition, int childPosition)
        {
            return true;
        }

        /// <summary>
        /// Ids are positions, which an update can give to other groups and items, so they are not
        /// stable.
        /// </summary>
        public override bool HasStableIds => false;

        #endregion
    }
}
