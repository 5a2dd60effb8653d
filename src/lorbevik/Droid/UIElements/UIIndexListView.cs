/*
 * Expandable list that paints a letter index bar over its right edge and lets touches on that bar
 * jump between groups. The list owns one UIIndexListViewIndexScroller, created when an adapter is
 * set. Drawing, size changes, the adapter and touches are forwarded to it, and it reads its
 * section letters from that adapter. A touch goes to the scroller first, then to a lazily built
 * gesture detector whose fling listener shows the bar, and only then to normal list scrolling.
 */
using System;
using Android.Animation;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;


namespace lorbevik.Droid.UIElements
{
    /// <summary>
    /// Display Scrollbable with Index
    /// </summary>
    public sealed class UIIndexListView : ExpandableListView
    {
        // ------------------------------------------------------------------------
        #region Public Properties

        /// <summary>
        ///     On Scroll Top Callback
        /// </summary>
        public Action OnScrollTopCallback;

        /// <summary>
        ///     On Scroll Bottom Callback
        /// </summary>
        public Action OnScrollBottomCallback;

        /// <summary>
        /// When false, Draw skips painting the index bar; touch handling does not check this flag,
        /// so the scroller still receives every touch.
        /// </summary>
        public bool IsIndexerEnabled { get; set; } = true;

        #endregion

        // ------------------------------------------------------------------------
        #region Constructor

        public UIIndexListView(Context pContext)
            : base(pContext)
        {
            // ignore
        }

        public UIIndexListView(Context pContext, IAttributeSet pAttrs)
            : base(pContext, pAttrs)
        {
            // ignore
        }

        public UIIndexListView(Context pContext, IAttributeSet pAttrs, int pDefStyle)
            : base(pContext, pAttrs, pDefStyle)
        {
            // ignore
        }

        #endregion

        // ------------------------------------------------------------------------
        #region Events

        public override void Draw(Canvas canvas)
        {
            // The list is drawn first so the preview box and the letters land on top of the rows.
            base.Draw(canvas);

            if (indexScroller != null && IsIndexerEnabled)
                indexScroller.Draw(canvas);
        }

        public override bool OnTouchEvent(MotionEvent pMotionEvent)
        {
            // The scroller gets the event first; when the touch is on the bar it returns true and
            // the list does not scroll.
            if (indexScroller != null)
                if (indexScroller.OnTouchEvent(pMotionEvent))
                    return true;

            // Built on the first touch with whatever scroller exists at that moment; it is not
            // rebuilt if the scroller is replaced later.
            if (gestureDetector == null)
                gestureDetector = new GestureDetector(Context, new UIIndexListViewGestureListener(indexScroller));
            gestureDetector.OnTouchEvent(pMotionEvent);

            // Every touch that reaches the list asks the bar to fade in.
            indexScroller?.Show();
            return base.OnTouchEvent(pMotionEvent);
        }

        protected override void OnSizeChanged(int w, int h, int oldw, int oldh)
        {
            base.OnSizeChanged(w, h, oldw, oldh);

            if (indexScroller != null)
                indexScroller.OnSizeChanged(w, h, oldw, oldh);
        }

        public override void SetAdapter(IExpandableListAdapter pAdapter)
        {
            // Creating the scroller before base.SetAdapter ensures it exists, so it can read the
            // adapter's sections right after.
            SetFastScrollEnabled(true);
            base.SetAdapter(pAdapter);

            if (indexScroller != null)
                indexScroller.SetAdapter(pAdapter);
        }

        #endregion

        // ------------------------------------------------------------------------
        #region Public Methods

        public void ShowIndexer()
        {
            // The scroller is only created through SetAdapter, so this and HideIndexer must be
            // called after an adapter is set.
            indexScroller.Show();
        }

        public void HideIndexer()
        {
            indexScroller.Hide();
        }

        private bool IsFastScrollEnabled()
        {
            return isFastScrollEnabled;
        }

        private void SetFastScrollEnabled(bool pEnabled)
        {
            isFastScrollEnabled = pEnabled;

            if (isFastScrollEnabled)
            {
                if (indexScroller == null)
                    indexScroller = new UIIndexListViewIndexScroller(Context, this);
            }
            else
            {
                if (indexScroller != null)
                {
                    indexScroller.Hide();
                    indexScroller = null;
                }
            }
        }

        #endregion

        // ------------------------------------------------------------------------
        #region Internal Properties

        internal void SetIndexColor(Color pColor)
        {
            // Before SetAdapter there is no scroller and the color is dropped, so set it after the
            // adapter.
            if (indexScroller != null)
                indexScroller.SetIndexColor(pColor);
        }

        private UIIndexListViewIndexScroller indexScroller = null;
        private GestureDetector gestureDetector = null;
        private bool isFastScrollEnabled = false;

        #endregion
    } // UIIndexListView
} // namespace
