// Stand-in for Google.Android.Material.Snackbar.Snackbar (Xamarin binding); the one shown is Snackbar.Current, nothing is drawn.
using System;
using Android.Content;
using Android.Views;
using Android.Widget;

namespace Google.Android.Material.Snackbar
{
    public partial class Snackbar : BaseTransientBottomBar
    {
        public const int LengthIndefinite = -2;
        public const int LengthShort = -1;
        public const int LengthLong = 0;

        /// <summary>The snackbar on screen now, or null.</summary>
        public static Snackbar Current { get; private set; }

        private Action<View> action;
        private readonly int duration;

        private Snackbar(string pText, SnackbarLayout pView, int pDuration)
        {
            Text = pText;
            View = pView;
            duration = pDuration;
        }

        public static Snackbar Make(View view, string text, int duration)
        {
            return new Snackbar(text, new SnackbarLayout(view?.Context), duration);
        }

        public string Text { get; private set; }

        public string ActionText { get; private set; }

        public View View { get; private set; }

        public Snackbar SetAction(string text, Action<View> clickHandler)
        {
            ActionText = text;
            action = clickHandler;
            return this;
        }

        public Snackbar SetActionTextColor(int color) { return this; }

        /// <summary>Becomes Current; the one shown before is dismissed. It times out as on a device: short 1.5 s, long 2.75 s, indefinite never.</summary>
        public void Show()
        {
            if (Current == this) return;
            Current?.StandInDismiss(BaseCallback.DismissEventConsecutive);
            Current = this;
            if (duration != LengthIndefinite) StandIn.UiThread.Post(() => StandInDismiss(BaseCallback.DismissEventTimeout), duration == LengthShort ? 1500 : 2750);
        }

        /// <summary>The user taps the action: runs its handler, then the snackbar goes.</summary>
        public void PerformAction()
        {
            action?.Invoke(View);
            StandInDismiss(BaseCallback.DismissEventAction);
        }

        private void StandInDismiss(int pEvent)
        {
            if (Current != this) return;
            Current = null;
            StandInDismissed(pEvent);
        }

        public partial class SnackbarLayout : FrameLayout
        {
            public SnackbarLayout(Context context) : base(context) { }
        }
    }
}
