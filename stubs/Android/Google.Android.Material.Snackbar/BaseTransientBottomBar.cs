// Stand-in for Google.Android.Material.Snackbar.BaseTransientBottomBar (Xamarin binding); keeps the callbacks.
using System.Collections.Generic;

namespace Google.Android.Material.Snackbar
{
    public abstract partial class BaseTransientBottomBar : Java.Lang.Object
    {
        private readonly List<BaseCallback> callbacks = new List<BaseCallback>();

        /// <summary>
        /// Material ignores a null callback; this stub stores it. Callbacks here hear only of
        /// dismissal, never of being shown.
        /// </summary>
        public BaseTransientBottomBar AddCallback(BaseCallback callback)
        {
            callbacks.Add(callback);
            return this;
        }

        /// <summary>Tells every callback the bar went away for pEvent (a BaseCallback.DismissEvent* value).</summary>
        internal void StandInDismissed(int pEvent)
        {
            foreach (BaseCallback vCallback in callbacks.ToArray()) vCallback.OnDismissed(this, pEvent);
        }

        public abstract partial class BaseCallback : Java.Lang.Object
        {
            public const int DismissEventAction = 1;
            public const int DismissEventTimeout = 2;
            public const int DismissEventConsecutive = 4;

            public virtual void OnDismissed(Java.Lang.Object transientBottomBar, int @event) { }
        }
    }
}
