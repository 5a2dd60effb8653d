// Stand-in for Android.Widget.BaseExpandableListAdapter (Xamarin.Android binding); NotifyDataSetChanged rebuilds the attached lists.
using System.Collections.Generic;
using Android.Views;

namespace Android.Widget
{
    public abstract partial class BaseExpandableListAdapter : Java.Lang.Object, IExpandableListAdapter
    {
        /// <summary>The lists this adapter is set on.</summary>
        internal readonly List<ExpandableListView> StandInListViews = new List<ExpandableListView>();

        public abstract int GroupCount { get; }
        public abstract int GetChildrenCount(int groupPosition);
        public abstract View GetGroupView(int groupPosition, bool isExpanded, View convertView, ViewGroup parent);
        public abstract View GetChildView(int groupPosition, int childPosition, bool isLastChild, View convertView, ViewGroup parent);
        public abstract Java.Lang.Object GetChild(int groupPosition, int childPosition);
        public abstract long GetChildId(int groupPosition, int childPosition);
        public abstract Java.Lang.Object GetGroup(int groupPosition);
        public abstract long GetGroupId(int groupPosition);
        public abstract bool IsChildSelectable(int groupPosition, int childPosition);
        public abstract bool HasStableIds { get; }

        public virtual void NotifyDataSetChanged()
        {
            // This rebuilds each attached list at once, whereas Android notifies the adapter's
            // registered DataSetObservers.
            foreach (ExpandableListView vListView in StandInListViews.ToArray()) vListView.StandInBuild();
        }
    }
}
