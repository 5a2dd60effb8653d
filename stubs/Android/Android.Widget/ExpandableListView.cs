// Stand-in for Android.Widget.ExpandableListView (Xamarin.Android binding); group and child rows are real child views.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Graphics.Drawables;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
    public partial class ExpandableListView : ListView
    {
        private IExpandableListAdapter adapter;
        private readonly HashSet<int> expandedGroups = new HashSet<int>();
        private bool building;
        private bool rebuildPosted;

        #region Constructors
        public ExpandableListView(Context context) : base(context) { }
        public ExpandableListView(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public ExpandableListView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }
        #endregion

        #region Adapter
        public virtual void SetAdapter(IExpandableListAdapter adapter)
        {
            (this.adapter as BaseExpandableListAdapter)?.StandInListViews.Remove(this);
            this.adapter = adapter;
            (adapter as BaseExpandableListAdapter)?.StandInListViews.Add(this);
            Adapter = adapter == null ? null : new StandInListConnector();
            StandInBuild();
        }

        public IExpandableListAdapter ExpandableListAdapter => adapter;

        /// <summary>The flat list adapter wrapping ExpandableListAdapter; non-null once one is set.</summary>
        public IListAdapter Adapter { get; private set; }

        private sealed class StandInListConnector : Java.Lang.Object, IListAdapter
        {
        }
        #endregion

        #region Groups
        /// <summary>
        /// Marks the group expanded. Called while the rows are being built (adapters do it from
        /// GetGroupView), the running build shows its children; otherwise one rebuild is posted.
        /// </summary>
        public bool ExpandGroup(int groupPos)
        {
            if (!expandedGroups.Add(groupPos)) return false;
            if (!building) StandInPostBuild();
            return true;
        }

        public void SetSelectedGroup(int groupPosition) { }

        public void SetGroupIndicator(Drawable groupIndicator) { }

        public event EventHandler<ChildClickEventArgs> ChildClick;
        #endregion

        #region Rows
        private void StandInPostBuild()
        {
            if (rebuildPosted) return;
            rebuildPosted = true;
            StandIn.UiThread.Post(() =>
            {
                rebuildPosted = false;
                StandInBuild();
            });
        }

        /// <summary>
        /// Rebuilds every row: each group view, then the child views of the expanded groups. When
        /// ChildClick has handlers, a click on a child view raises it.
        /// </summary>
        internal void StandInBuild()
        {
            if (building)
            {
                StandInPostBuild();
                return;
            }
            building = true;
            try
            {
                RemoveAllViews();
                int vGroupCount = adapter == null ? 0 : adapter.GroupCount;
                for (int g = 0; g < vGroupCount; g++)
                {
                    AddView(adapter.GetGroupView(g, expandedGroups.Contains(g), null, this));
                    if (!expandedGroups.Contains(g)) continue;
                    int vChildCount = adapter.GetChildrenCount(g);
                    for (int c = 0; c < vChildCount; c++)
                    {
                        View vChild = adapter.GetChildView(g, c, c == vChildCount - 1, null, this);
                        int vGroup = g, vPosition = c;
                        if (ChildClick != null) vChild.Click += (sender, e) => ChildClick?.Invoke(this, new ChildClickEventArgs(vGroup, vPosition));
                        AddView(vChild);
                    }
                }
            }
            finally
            {
                building = false;
            }
        }
        #endregion

        public partial class ChildClickEventArgs : EventArgs
        {
            public ChildClickEventArgs(int groupPosition, int childPosition)
            {
                GroupPosition = groupPosition;
                ChildPosition = childPosition;
            }

            public int GroupPosition { get; private set; }
            public int ChildPosition { get; private set; }
        }
    }
}
