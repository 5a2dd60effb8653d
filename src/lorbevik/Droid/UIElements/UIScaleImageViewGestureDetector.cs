/*
 * Gesture listener for UIScaleImageView that claims every press so the detector can follow it. On
 * a double tap it passes the tap point, truncated to whole pixels, to MaxZoomTo and then calls
 * Cutting(false).
 */
using Android.Views;

namespace lorbevik.Droid.UIElements
{
    internal class UIScaleImageViewGestureDetector : GestureDetector.SimpleOnGestureListener
    {
        public UIScaleImageViewGestureDetector(UIScaleImageView pScaleImageView)
        {
            this.scaleImageView = pScaleImageView;
        }

        public override bool OnDown(MotionEvent e)
        {
            return true;
        }

        public override bool OnDoubleTap(MotionEvent e)
        {
            this.scaleImageView.MaxZoomTo((int)e.GetX(), (int)e.GetY());

            this.scaleImageView.Cutting(false);
            return true;
        }

        private readonly UIScaleImageView scaleImageView;
    }
}
