// Stand-in for Android.Views.MotionEvent, KeyEvent and GestureDetector (Xamarin.Android binding); inert.
using Android.Content;

namespace Android.Views
{
    public partial class MotionEvent : Java.Lang.Object
    {
        private readonly float x;
        private readonly float y;

        private MotionEvent(MotionEventActions pAction, float pX, float pY) { Action = pAction; x = pX; y = pY; }

        public static MotionEvent Obtain(long downTime, long eventTime, MotionEventActions action, float x, float y, int metaState)
        {
            return new MotionEvent(action, x, y);
        }

        public MotionEventActions Action { get; private set; }
        public float GetX() { return x; }
        public float GetY() { return y; }
    }

    public partial class KeyEvent : Java.Lang.Object
    {
    }

    public partial class GestureDetector : Java.Lang.Object
    {
        private readonly IOnGestureListener listener;

        public GestureDetector(Context context, IOnGestureListener listener) { this.listener = listener; }

        /// <summary>No gesture recognition: a Down is handed to OnDown, nothing else.</summary>
        public bool OnTouchEvent(MotionEvent e)
        {
            return e.Action == MotionEventActions.Down && listener.OnDown(e);
        }

        public interface IOnGestureListener
        {
            bool OnDown(MotionEvent e);
            bool OnFling(MotionEvent e1, MotionEvent e2, float velocityX, float velocityY);
        }

        public partial class SimpleOnGestureListener : Java.Lang.Object, IOnGestureListener
        {
            public virtual bool OnDown(MotionEvent e) { return false; }
            public virtual bool OnFling(MotionEvent e1, MotionEvent e2, float velocityX, float velocityY) { return false; }
            public virtual bool OnDoubleTap(MotionEvent e) { return false; }
        }
    }
}
