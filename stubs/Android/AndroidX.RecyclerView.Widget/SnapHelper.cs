// Stand-in for AndroidX.RecyclerView.Widget.SnapHelper and PagerSnapHelper (Xamarin binding); the snapped item is the list's current item.
using Android.Views;

namespace AndroidX.RecyclerView.Widget
{
    public abstract partial class SnapHelper : Java.Lang.Object
    {
        /// <summary>The list then pages: only its current item is shown.</summary>
        public void AttachToRecyclerView(RecyclerView recyclerView)
        {
            recyclerView.StandInSnapHelper = this;
            recyclerView.StandInShowCurrent();
        }

        public abstract View FindSnapView(RecyclerView.LayoutManager layoutManager);
    }

    public partial class PagerSnapHelper : SnapHelper
    {
        public PagerSnapHelper() { }

        /// <summary>The current item view of the list the layout manager serves.</summary>
        public override View FindSnapView(RecyclerView.LayoutManager layoutManager)
        {
            return layoutManager.StandInRecyclerView?.StandInCurrentView;
        }
    }
}
