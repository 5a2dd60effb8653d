/*
 * Feeds an ExpandableListView from a ScanCollection. Each group is a header string, and each child
 * is a scan drawn as the row of its stored vehicle and that vehicle's brand. Row views are
 * recycled through holders kept in each view's Tag. Update swaps in a new collection and tells the
 * list to redraw. GetChild and GetGroup return null, so callers read data through GetGroupHeader
 * and GetVehicle instead.
 */
using Android.Views;
using Android.Widget;
using core.Models;
using core.Utils;
using lorbevik.Droid.Controllers.Vehicles;
using static core.PCL;

namespace lorbevik.Droid.Controllers.Scanner
{
    using View = Android.Views.View;
    internal class ScannerHistoryAdapter : BaseExpandableListAdapter
    {
        #region Variables

        private Android.App.Activity Context;
        private ScanCollection Elements;

        #endregion

        #region Constructor & Destructor

        public ScannerHistoryAdapter(Android.App.Activity pContext, ScanCollection pElements)
        {
            Context = pContext;
            Elements = pElements;
        }

        #endregion

        #region Builders

        public void Update(ScanCollection pElements)
        {
            Elements = pElements;
            NotifyDataSetChanged();
        }

        #endregion

        #region BaseExpandableListAdapter

        public override int GroupCount
        {
            // A null collection gives zero groups, so the list draws nothing before data arrives.
            get { return Elements == null ? 0 : Elements.Count; }
        }

        public string GetGroupHeader(int pPosition)
        {
            return Elements.GroupAt(pPosition);
        }

        public override int GetChildrenCount(int pGroupPosition)
        {
            return Elements.GetGroupCountAt(pGroupPosition);
        }

        /// <summary>
        /// Uses the vehicles indexer; the rows hold only scans whose vehicle is stored (see
        /// Storage.GetScans).
        /// </summary>
        public Vehicle GetVehicle(int pChildPosition, int pGroupPosition)
        {
            // The arguments come in as child then group, but GetElement takes group then child.
            // The plain indexer is used here, unlike GetElementOrDefault in GetChildView.
            return core.PCL.storage.Vehicles[(Elements.GetElement(pGroupPosition, pChildPosition).VehicleId)];
        }

        public override View GetGroupView(int groupPosition, bool isExpanded, View convertView, ViewGroup parent)
        {
            if (convertView == null)
            {
                // The holder is built only when a new view is inflated. Recycled views reuse the
                // holder stored in their Tag.
                convertView = Context.LayoutInflater.Inflate(Resource.Layout.vehicle_search_header_layout, null);
                VehicleSearchHeaderViewHolder holder = new VehicleSearchHeaderViewHolder(convertView);
                convertView.Tag = holder;
            }

            var vehicleSearchHeaderViewHolder = (VehicleSearchHeaderViewHolder)convertView.Tag;

            ((ExpandableListView)parent).ExpandGroup(groupPosition);

            vehicleSearchHeaderViewHolder.SetData(GetGroupHeader(groupPosition));

            return convertView;
        }

        public override View GetChildView(int groupPosition, int childPosition, bool isLastChild, View convertView, ViewGroup parent)
        {
            if (convertView == null)
            {
                // Phones get the standard row layout. Every other device gets the alternate
                // layout.
                convertView = Context.LayoutInflater.Inflate(core.PCL.device.IsPhone ? Resource.Layout.vehicle_search_item_layout : Resource.Layout.vehicle_search_item_layout_alt, null);
                VehicleSearchItemViewHolder holder = new VehicleSearchItemViewHolder(convertView);
                convertView.Tag = holder;
            }

            Scan _CurrentScan = Elements.GetElement(groupPosition, childPosition);
            Vehicle _CurrentVehicle = storage.Vehicles.GetElementOrDefault(_CurrentScan.VehicleId);
            // The brand lookup reads BrandId from the vehicle, which Storage.GetScans keeps stored.
            Brand _CurrentBrand = storage.Brands.GetElementOrDefault(_CurrentVehicle.BrandId);

            var vehicleSearchItemViewHolder = (VehicleSearchItemViewHolder)convertView.Tag;

            // No selection callback and no chevron are passed here. Row taps are handled by the
            // list's ChildClick event in ScannerHistoryView.
            vehicleSearchItemViewHolder.SetData(_CurrentVehicle, _CurrentBrand, null, displayChevron: false, isFavoriteVehicle: false);

            return convertView;
        }

        public override Java.Lang.Object GetChild(int groupPosition, int childPosition)
        {
            return null;
        }

        public override long GetChildId(int groupPosition, int childPosition)
        {
            // Ids are plain positions, and HasStableIds is false, so an id does not follow an item
            // when the data changes.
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

        public override bool HasStableIds
        {
            get { return false; }
        }

        #endregion
    }
}
