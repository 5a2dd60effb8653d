// Stand-in for AndroidX.ViewPager.Widget.ViewPager (Xamarin binding); pages are child views, only the current one is shown.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Util;
using Android.Views;

namespace AndroidX.ViewPager.Widget
{
    public partial class ViewPager : ViewGroup
    {
        public const int ScrollStateDragging = 1;
        public const int ScrollStateSettling = 2;

        private PagerAdapter adapter;
        private int currentItem;
        private bool populatePosted;
        private readonly List<IOnPageChangeListener> pageChangeListeners = new List<IOnPageChangeListener>();
        /// <summary>The instantiated pages (InstantiateItem's objects), by position.</summary>
        private readonly Dictionary<int, Java.Lang.Object> pages = new Dictionary<int, Java.Lang.Object>();

        #region Constructors
        public ViewPager(Context context) : base(context) { ChildViewAdded += (sender, e) => StandInShowCurrent(); }
        public ViewPager(Context context, IAttributeSet attrs) : base(context, attrs) { ChildViewAdded += (sender, e) => StandInShowCurrent(); }
        #endregion

        #region Pages
        public int OffscreenPageLimit { get; set; } = 1;

        /// <summary>Setting it instantiates the pages on the next UI-thread turn, as a layout pass would.</summary>
        public PagerAdapter Adapter
        {
            get { return adapter; }
            set
            {
                adapter?.StandInPagers.Remove(this);
                pages.Clear();
                adapter = value;
                currentItem = 0;
                adapter?.StandInPagers.Add(this);
                StandInPostPopulate();
            }
        }

        /// <summary>
        /// Ignored without pages; otherwise clamps to the pages and, when the item changes, shows
        /// it and raises PageSelected and OnPageSelected.
        /// </summary>
        public void SetCurrentItem(int item, bool smoothScroll)
        {
            if (adapter == null || adapter.Count <= 0) return;
            item = Math.Max(0, Math.Min(item, adapter.Count - 1));
            if (item == currentItem) return;
            currentItem = item;
            StandInPopulate();
            foreach (IOnPageChangeListener vListener in pageChangeListeners.ToArray()) vListener.OnPageSelected(item);
            PageSelected?.Invoke(this, new PageSelectedEventArgs(item));
        }

        /// <summary>The current page comes back with the view, as ViewPager's saved state does.</summary>
        public override object StandInSaveState() => currentItem;
        public override void StandInRestoreState(object pState) => SetCurrentItem((int)pState, false);

        public event EventHandler<PageSelectedEventArgs> PageSelected;

        public void AddOnPageChangeListener(IOnPageChangeListener listener) { pageChangeListeners.Add(listener); }

        internal void StandInPostPopulate()
        {
            if (populatePosted) return;
            populatePosted = true;
            StandIn.UiThread.Post(() =>
            {
                populatePosted = false;
                StandInPopulate();
            });
        }

        /// <summary>
        /// Instantiates the missing pages within OffscreenPageLimit of the current item (their
        /// views become children of the pager) and shows only the current page.
        /// </summary>
        private void StandInPopulate()
        {
            int vCount = adapter == null ? 0 : adapter.Count;
            int vLimit = Math.Max(1, OffscreenPageLimit);
            for (int i = Math.Max(0, currentItem - vLimit); i <= Math.Min(vCount - 1, currentItem + vLimit); i++)
            {
                if (!pages.ContainsKey(i)) pages[i] = adapter.InstantiateItem(this, i);
            }
            StandInShowCurrent();
        }

        /// <summary>Only the views of the current page are shown (others, and views of no page, are Gone).</summary>
        private void StandInShowCurrent()
        {
            pages.TryGetValue(currentItem, out Java.Lang.Object vCurrent);
            for (int i = 0; i < ChildCount; i++)
                GetChildAt(i).Visibility = vCurrent != null && adapter.IsViewFromObject(GetChildAt(i), vCurrent) ? ViewStates.Visible : ViewStates.Gone;
        }
        #endregion

        #region Nested types
        public interface IOnPageChangeListener
        {
            void OnPageSelected(int position);
        }

        public partial class SimpleOnPageChangeListener : Java.Lang.Object, IOnPageChangeListener
        {
            public virtual void OnPageScrollStateChanged(int state) { }
            public virtual void OnPageSelected(int position) { }
        }

        public partial class PageSelectedEventArgs : EventArgs
        {
            public PageSelectedEventArgs(int position) { Position = position; }
            public int Position { get; private set; }
        }
        #endregion
    }
}
