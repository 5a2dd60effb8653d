/*
 * Gesture listener for the index list view: a fling on the list makes the index bar fade in and
 * reports the fling as handled, and with no scroller it returns false.
 */
using Android.Views;

namespace lorbevik.Droid.UIElements
{
    internal sealed class UIIndexListViewGestureListener : GestureDetector.SimpleOnGestureListener
    {
        public UIIndexListViewGestureListener(UIIndexListViewIndexScroller pIndexScroller)
        {
            indexScroller = pIndexScroller;
        }

        public override bool OnFling(MotionEvent e1, MotionEvent e2, float velocityX, float velocityY)
        {
            if (indexScroller != null)
            {
                indexScroller.Show();
                return true;
            }

            return false;
        }

        private UIIndexListViewIndexScroller indexScroller = null;
    } // UIIndexListViewGestureListener
} // namespace
