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

        private Snackbar(string pText, SnackbarLayout pView)
        {
            Text = pText;
            View = pView;
        }

        public static Snackbar Make(View view, string text, int duration)
        {
            return new Snackbar(text, new SnackbarLayout(view?.Context));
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

        /// <summary>Becomes Current; the one shown before is dismissed.</summary>
        public void Show()
        {
            if (Current == this) return;
            Current?.StandInDismiss(BaseCallback.DismissEventConsecutive);
            Current = this;
        }

        public void Dismiss() { StandInDismiss(BaseCallback.DismissEventManual); }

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
