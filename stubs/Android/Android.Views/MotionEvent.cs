// Stand-in for Android.Views.MotionEvent, KeyEvent and GestureDetector (Xamarin.Android binding); the detector knows Down and double taps only.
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
            return new MotionEvent(action, x, y) { EventTime = eventTime };
        }

        public MotionEventActions Action { get; private set; }
        public long EventTime { get; private set; }
        public float GetX() { return x; }
        public float GetY() { return y; }
    }

    public partial class KeyEvent : Java.Lang.Object
    {
    }

    public partial class GestureDetector : Java.Lang.Object
    {
        private readonly IOnGestureListener listener;
        private MotionEvent down;
        private MotionEvent up;

        public GestureDetector(Context context, IOnGestureListener listener) { this.listener = listener; }

        /// <summary>
        /// A Down goes to OnDown. A Down 40-300 ms after the last tap's Up and within 100 dp of its Down is
        /// a double tap: OnDoubleTap gets that first Down (and the next Down starts afresh).
        /// </summary>
        public bool OnTouchEvent(MotionEvent e)
        {
            if (e.Action == MotionEventActions.Up) up = e;
            if (e.Action != MotionEventActions.Down) return false;
            float vSlop = 100 * StandIn.ViewTree.Density;
            bool vDouble = down != null && up != null && e.EventTime - up.EventTime is >= 40 and <= 300
                && System.Math.Pow(e.GetX() - down.GetX(), 2) + System.Math.Pow(e.GetY() - down.GetY(), 2) < vSlop * vSlop;
            bool vHandled = vDouble && listener is SimpleOnGestureListener vDoubleTap && vDoubleTap.OnDoubleTap(down);
            down = vDouble ? null : e;
            return listener.OnDown(e) | vHandled;
        }

        public interface IOnGestureListener
        {
            bool OnDown(MotionEvent e);
        }

        public partial class SimpleOnGestureListener : Java.Lang.Object, IOnGestureListener
        {
            public virtual bool OnDown(MotionEvent e) { return false; }
            public virtual bool OnFling(MotionEvent e1, MotionEvent e2, float velocityX, float velocityY) { return false; }
            public virtual bool OnDoubleTap(MotionEvent e) { return false; }
        }
    }
}
