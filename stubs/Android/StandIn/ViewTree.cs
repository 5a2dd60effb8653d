// Stand-in helper: the draw and layout passes Android runs over a window's view tree (no pixels).
using System.Collections.Generic;
using System.Linq;
using Android.Graphics;
using Android.Views;

namespace StandIn
{
    public static class ViewTree
    {
        /// <summary>The screen in pixels (a phone): the size of window roots, Display.GetRealSize, the visible frame.</summary>
        public static int ScreenWidth = 1080;
        public static int ScreenHeight = 2340;
        /// <summary>Pixels per dp used for dimensions in layout files.</summary>
        public static float Density = 2.625f;

        private static readonly HashSet<View> pendingRoots = new HashSet<View>();
        private static bool layoutPosted;

        /// <summary>The state of the views under pRoot that have an id and keep a state (Android's saved view hierarchy state).</summary>
        public static Dictionary<int, object> SaveState(View pRoot)
        {
            var vStates = new Dictionary<int, object>();
            foreach (View vView in Walk(pRoot))
            {
                object vState = vView.Id > 0 ? vView.StandInSaveState() : null;
                if (vState != null) vStates[vView.Id] = vState;
            }
            return vStates;
        }

        /// <summary>Hands each view under pRoot the state saved under its id.</summary>
        public static void RestoreState(View pRoot, Dictionary<int, object> pStates)
        {
            foreach (View vView in Walk(pRoot).ToList())
                if (vView.Id > 0 && pStates.TryGetValue(vView.Id, out object vState)) vView.StandInRestoreState(vState);
        }

        /// <summary>Every view under pRoot, depth-first, pRoot first, visible or not.</summary>
        public static IEnumerable<View> Walk(View pRoot)
        {
            yield return pRoot;
            if (pRoot is ViewGroup vGroup)
            {
                for (int i = 0; i < vGroup.ChildCount; i++)
                {
                    View vChild = vGroup.GetChildAt(i);
                    if (vChild == null) continue;
                    foreach (View vView in Walk(vChild)) yield return vView;
                }
            }
        }

        /// <summary>
        /// The draw pass: Draw(canvas) on every shown view (its chain visible) that has not
        /// SetWillNotDraw(true) -- ViewGroups skip unless they cleared it, as on Android.
        /// </summary>
        public static void Draw(View pRoot)
        {
            if (pRoot.Visibility != ViewStates.Visible) return;
            if (!pRoot.WillNotDraw) pRoot.Draw(new Canvas(pRoot.Width, pRoot.Height));
            if (pRoot is ViewGroup vGroup)
            {
                for (int i = 0; i < vGroup.ChildCount; i++)
                {
                    View vChild = vGroup.GetChildAt(i);
                    if (vChild != null) Draw(vChild);
                }
            }
        }

        /// <summary>Asks for a layout pass over pView's window on the next UI turn.</summary>
        public static void ScheduleLayout(View pView)
        {
            lock (pendingRoots)
            {
                pendingRoots.Add(pView.RootView);
                if (layoutPosted) return;
                layoutPosted = true;
            }
            UiThread.Post(Layout);
        }

        /// <summary>
        /// The layout pass over the windows that changed: first OnSizeChanged on newly attached
        /// views, then LayoutChange on every view and OnGlobalLayout on every observer.
        /// </summary>
        private static void Layout()
        {
            var vRoots = new HashSet<View>();
            lock (pendingRoots)
            {
                foreach (View vPending in pendingRoots) vRoots.Add(vPending.RootView);
                pendingRoots.Clear();
                layoutPosted = false;
            }
            foreach (View vRoot in vRoots)
            {
                if (!vRoot.StandInIsDecor) continue;
                var vViews = new List<View>(Walk(vRoot));
                foreach (View vView in vViews) vView.StandInSize();
                foreach (View vView in vViews) vView.StandInRaiseLayoutChange();
                foreach (View vView in vViews) vView.StandInObserver?.DispatchOnGlobalLayout();
            }
        }
    }
}
