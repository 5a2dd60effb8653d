/*
 * Image view that zooms on a double tap. Its gesture detector passes the tap to MaxZoomTo, which
 * zooms to MaximumZoomScale around the tapped point; Cutting then keeps the scale between the
 * fitted size and MaximumZoomScale. The view shows the scale as its ScaleX/ScaleY around PivotX/PivotY.
 */
using Android.Util;
using Android.Views;
using Android.Widget;

namespace lorbevik.Droid.UIElements
{
    public class UIScaleImageView : ImageView
    {
        public UIScaleImageView(Android.Content.Context context) : base(context)
        {
            Initialize(context);
        }

        public UIScaleImageView(Android.Content.Context context, IAttributeSet attrs) : base(context, attrs)
        {
            Initialize(context);
        }

        /// <summary>
        /// Largest scale, relative to the fitted size (1).
        /// </summary>
        public float MaximumZoomScale { get; set; } = 1f;

        /// <summary>
        /// Current scale, relative to the fitted size (1).
        /// </summary>
        public float Scale { get; private set; } = 1f;

        /// <summary>
        /// Point the current scale is centred on, in view pixels.
        /// </summary>
        public int FocusX { get; private set; }
        public int FocusY { get; private set; }

        private GestureDetector gestureDetector;

        private void Initialize(Android.Content.Context context)
        {
            gestureDetector = new GestureDetector(context, new UIScaleImageViewGestureDetector(this));
        }

        public override bool OnTouchEvent(MotionEvent e)
        {
            return gestureDetector.OnTouchEvent(e) || base.OnTouchEvent(e);
        }

        /// <summary>
        /// Zooms to MaximumZoomScale centred on the point.
        /// </summary>
        public void MaxZoomTo(int x, int y)
        {
            Scale = MaximumZoomScale;
            FocusX = x;
            FocusY = y;
            PivotX = x;
            PivotY = y;
        }

        /// <summary>
        /// Keeps the scale between the fitted size and MaximumZoomScale. The flag asks for an
        /// animated change.
        /// </summary>
        public void Cutting(bool pAnimated)
        {
            Scale = System.Math.Max(1f, System.Math.Min(Scale, MaximumZoomScale));
            ScaleX = ScaleY = Scale;
        }
    }
}
