// Stand-in for AndroidX.RecyclerView.Widget.RecyclerView (Xamarin binding); binds every item eagerly, no rendering.
using System.Collections.Generic;
using Android.Content;
using Android.Graphics;
using Android.Util;
using Android.Views;

namespace AndroidX.RecyclerView.Widget
{
    public partial class RecyclerView : ViewGroup
    {
        public const int ScrollStateIdle = 0;

        private Adapter adapter;
        private LayoutManager layoutManager;
        private readonly List<OnScrollListener> scrollListeners = new List<OnScrollListener>();
        private readonly List<ItemDecoration> itemDecorations = new List<ItemDecoration>();
        private readonly List<ViewHolder> holders = new List<ViewHolder>();
        private int currentPosition;
        internal SnapHelper StandInSnapHelper;

        #region Constructors
        public RecyclerView(Context context, IAttributeSet attrs) : base(context, attrs) { }
        #endregion

        #region Adapter and layout manager
        public bool HasFixedSize { get; set; }

        public void SetLayoutManager(LayoutManager layout)
        {
            layoutManager = layout;
            if (layout != null) layout.StandInRecyclerView = this;
        }

        public LayoutManager GetLayoutManager() { return layoutManager; }

        public void SetAdapter(Adapter adapter)
        {
            this.adapter?.StandInRecyclerViews.Remove(this);
            this.adapter = adapter;
            adapter?.StandInRecyclerViews.Add(this);
            StandInBind();
        }

        public Adapter GetAdapter() { return adapter; }

        public void AddItemDecoration(ItemDecoration decor) { itemDecorations.Add(decor); }
        public void RemoveItemDecoration(ItemDecoration decor) { itemDecorations.Remove(decor); }
        #endregion

        #region Scrolling
        public void AddOnScrollListener(OnScrollListener listener) { scrollListeners.Add(listener); }
        public void SmoothScrollToPosition(int position) { StandInScrollTo(position); }

        /// <summary>The user swipes a paging list by pPages pages (host hook); false when the list does not page.</summary>
        public bool StandInSwipe(int pPages)
        {
            if (StandInSnapHelper == null) return false;
            StandInScrollTo(currentPosition + pPages);
            return true;
        }

        /// <summary>
        /// Makes pPosition the current item at once; the listeners hear of it afterwards on the UI
        /// thread (OnScrolled, then OnScrollStateChanged idle), as after a real scroll.
        /// </summary>
        private void StandInScrollTo(int pPosition)
        {
            int vOld = currentPosition;
            currentPosition = System.Math.Max(0, System.Math.Min(pPosition, holders.Count - 1));
            StandInShowCurrent();
            int vDelta = currentPosition - vOld;
            bool vHorizontal = (layoutManager as LinearLayoutManager)?.Orientation == LinearLayoutManager.Horizontal;
            StandIn.UiThread.Post(() =>
            {
                // Here dx or dy is the change in item positions, not in pixels as in AndroidX, and
                // it arrives in one call rather than over many frames.
                foreach (OnScrollListener vListener in scrollListeners.ToArray()) vListener.OnScrolled(this, vHorizontal ? vDelta : 0, vHorizontal ? 0 : vDelta);
                // Only the idle state is reported; AndroidX goes through the settling state first
                // during a smooth scroll.
                foreach (OnScrollListener vListener in scrollListeners.ToArray()) vListener.OnScrollStateChanged(this, ScrollStateIdle);
            });
        }
        #endregion

        #region Binding
        /// <summary>
        /// Drops every item view and binds each position again: GetItemViewType, OnCreateViewHolder,
        /// OnBindViewHolder, then the holder's ItemView becomes a child. The listeners get
        /// OnScrolled(0, 0) afterwards, like after a real layout pass.
        /// </summary>
        internal void StandInBind()
        {
            RemoveAllViews();
            holders.Clear();
            int vCount = adapter == null ? 0 : adapter.ItemCount;
            for (int i = 0; i < vCount; i++)
            {
                int vType = adapter.GetItemViewType(i);
                // Every bind creates a new holder for each position and reuses none, whereas
                // AndroidX recycles holders of the same view type.
                ViewHolder vHolder = adapter.OnCreateViewHolder(this, vType);
                vHolder.ItemViewType = vType;
                vHolder.AdapterPosition = vHolder.LayoutPosition = i;
                adapter.OnBindViewHolder(vHolder, i);
                holders.Add(vHolder);
                AddView(vHolder.ItemView);
            }
            currentPosition = System.Math.Max(0, System.Math.Min(currentPosition, vCount - 1));
            StandInShowCurrent();
            if (vCount > 0)
                StandIn.UiThread.Post(() =>
                {
                    foreach (OnScrollListener vListener in scrollListeners.ToArray()) vListener.OnScrolled(this, 0, 0);
                });
        }

        /// <summary>With a snap helper the list pages: only the current item is shown.</summary>
        internal void StandInShowCurrent()
        {
            if (StandInSnapHelper == null) return;
            for (int i = 0; i < holders.Count; i++) holders[i].ItemView.Visibility = i == currentPosition ? ViewStates.Visible : ViewStates.Gone;
        }

        /// <summary>The item view at the current position, or null when the list is empty.</summary>
        internal View StandInCurrentView => currentPosition < holders.Count ? holders[currentPosition].ItemView : null;

        internal int StandInPositionOf(View pView)
        {
            return holders.FindIndex(h => h.ItemView == pView);
        }
        #endregion

        #region Nested types
        public abstract partial class Adapter : Java.Lang.Object
        {
            internal readonly List<RecyclerView> StandInRecyclerViews = new List<RecyclerView>();

            public abstract int ItemCount { get; }
            public abstract ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType);
            public abstract void OnBindViewHolder(ViewHolder holder, int position);
            public virtual int GetItemViewType(int position) { return 0; }

            public void NotifyDataSetChanged()
            {
                // Every attached list is rebound at once, whereas AndroidX only marks the data as
                // changed and rebinds on the next layout pass.
                foreach (RecyclerView vRecyclerView in StandInRecyclerViews.ToArray()) vRecyclerView.StandInBind();
            }
        }

        public abstract partial class ViewHolder : Java.Lang.Object
        {
            public ViewHolder(View itemView) { ItemView = itemView; }
            public View ItemView { get; private set; }
            public int ItemViewType { get; internal set; }
            public int AdapterPosition { get; internal set; } = -1;
            public int LayoutPosition { get; internal set; } = -1;
        }

        public abstract partial class ItemDecoration : Java.Lang.Object
        {
            /// <summary>
            /// This stub leaves outRect untouched, unlike AndroidX, whose default sets it to zero.
            /// </summary>
            public virtual void GetItemOffsets(Rect outRect, View view, RecyclerView parent, State state) { }
        }

        public partial class State : Java.Lang.Object
        {
        }

        public abstract partial class LayoutManager : Java.Lang.Object
        {
            internal RecyclerView StandInRecyclerView;

            /// <summary>The adapter position of an item view of the list, -1 otherwise.</summary>
            public virtual int GetPosition(View view)
            {
                return StandInRecyclerView == null ? -1 : StandInRecyclerView.StandInPositionOf(view);
            }
        }

        public abstract partial class OnScrollListener : Java.Lang.Object
        {
            public virtual void OnScrolled(RecyclerView recyclerView, int dx, int dy) { }
            public virtual void OnScrollStateChanged(RecyclerView recyclerView, int newState) { }
        }
        #endregion
    }
}
