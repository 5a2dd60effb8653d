/*
 * Adapts a plain Action to the Material snackbar callback, so the Action runs once the bar has
 * been dismissed.
 */
using System;
using Google.Android.Material.Snackbar;

namespace lorbevik.Droid.Utils
{
    public class SnackbarCallbackListener : BaseTransientBottomBar.BaseCallback
    {
        protected Action? OnDismissedCallback { get; set; }

        public SnackbarCallbackListener(Action pOnDismissedCallback)
        {
            OnDismissedCallback = pOnDismissedCallback;
        }

        /// <summary>
        /// Callback pri dokonceni odebrani snackbaru
        /// </summary>
        /// <param name="transientBottomBar">Objekt odebirany</param>
        /// <param name="e">Duvod na odstraneni</param>
        public override void OnDismissed(Java.Lang.Object transientBottomBar, int e)
        {
            base.OnDismissed(transientBottomBar, e);
            // The Action runs after the base call for every dismissal reason, since e is not
            // checked.
            OnDismissedCallback?.Invoke();
        }
    }
}
