/*
 * Reports which item a SnapHelper currently snaps to, calling a callback when that position
 * changes. In ON_SCROLL mode the position is checked on every scroll step, and in ON_SETTLED mode
 * only once scrolling goes idle. snapPosition starts at -1, meaning no position seen yet, and the
 * first position found is passed on only when notifyOnInit is set; after that every change is
 * reported.
 */
using System;
using AndroidX.RecyclerView.Widget;

namespace lorbevik.Droid.Controllers.Walkthrough.Listeners
{
    internal sealed class SnapPagerScrollListener : RecyclerView.OnScrollListener
    {
        #region Properties

        /// <summary>
        /// Values for pType that choose when the snap position is checked.
        /// </summary>
        public static int ON_SCROLL = 0;
        public static int ON_SETTLED = 1;

        private Action<int> onPositionChangeCallback;
        private SnapHelper helper;
        private bool notifyOnInit;
        /// <summary>
        /// Last snap position recorded; -1 until one is found.
        /// </summary>
        private int snapPosition;
        private int type;

        #endregion

        #region Constructors

        public SnapPagerScrollListener(SnapHelper pHelper, int pType, bool pNotifyOnInit, Action<int> pOnPositionChangeCallback)
        {
            helper = pHelper;
            type = pType;
            notifyOnInit = pNotifyOnInit;
            onPositionChangeCallback = pOnPositionChangeCallback;
            snapPosition = -1;
        }

        #endregion

        #region Methods

        public override void OnScrolled(RecyclerView recyclerView, int dx, int dy)
        {
            base.OnScrolled(recyclerView, dx, dy);
            // In settled mode this still runs until a first position is known, so the starting
            // page is recorded on the first scroll callback instead of waiting for a settle.
            if (type == ON_SCROLL || !HasItemPosition())
                NotifyListenerIfNeeded(GetSnapPosition(recyclerView));
        }

        public override void OnScrollStateChanged(RecyclerView recyclerView, int newState)
        {
            base.OnScrollStateChanged(recyclerView, newState);
            if (type == ON_SETTLED && newState == RecyclerView.ScrollStateIdle)
                NotifyListenerIfNeeded(GetSnapPosition(recyclerView));
        }

        /// <summary>
        /// For example, with notifyOnInit false the first call with 0 only records 0, and a later
        /// call with 1 invokes the callback with 1. A change to -1 is also reported and puts the
        /// listener back into the not-yet-seen state.
        /// </summary>
        void NotifyListenerIfNeeded(int pNewPosition)
        {
            if (snapPosition != pNewPosition)
            {
                if (notifyOnInit && !HasItemPosition())
                    onPositionChangeCallback?.Invoke(pNewPosition);
                else if (HasItemPosition())
                    onPositionChangeCallback?.Invoke(pNewPosition);

                snapPosition = pNewPosition;
            }
        }

        /// <summary>
        /// Gives -1 when there is no layout manager or the helper finds no view to snap to, and
        /// otherwise the position of the snapped view.
        /// </summary>
        int GetSnapPosition(RecyclerView pRecyclerView)
        {
            RecyclerView.LayoutManager layoutManager = pRecyclerView.GetLayoutManager();
            if (layoutManager == null)
                return -1;

            var snapView = helper.FindSnapView(layoutManager);
            if (snapView == null)
                return -1;

            return layoutManager.GetPosition(snapView);
        }

        bool HasItemPosition()
        {
            return snapPosition != -1;
        }

        #endregion
    }
}
