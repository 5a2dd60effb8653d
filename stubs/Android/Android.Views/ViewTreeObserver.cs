// Stand-in for Android.Views.ViewTreeObserver, ViewPropertyAnimator and ViewOutlineProvider (Xamarin.Android binding).
using System;
using System.Collections.Generic;

namespace Android.Views
{
    public partial class ViewTreeObserver : Java.Lang.Object
    {
        private readonly List<IOnGlobalLayoutListener> globalLayoutListeners = new List<IOnGlobalLayoutListener>();

        public void AddOnGlobalLayoutListener(IOnGlobalLayoutListener listener) { globalLayoutListeners.Add(listener); }
        public void RemoveOnGlobalLayoutListener(IOnGlobalLayoutListener listener) { globalLayoutListeners.Remove(listener); }

        /// <summary>Called by the layout pass (StandIn.ViewTree).</summary>
        internal void DispatchOnGlobalLayout()
        {
            foreach (var vListener in globalLayoutListeners.ToArray()) vListener.OnGlobalLayout();
        }

        public interface IOnGlobalLayoutListener
        {
            void OnGlobalLayout();
        }
    }

    /// <summary>Animations are inert: values are set at once and end actions run on the next UI turn.</summary>
    public partial class ViewPropertyAnimator : Java.Lang.Object
    {
        private readonly View view;

        internal ViewPropertyAnimator(View pView) { view = pView; }

        public ViewPropertyAnimator ScaleX(float value) { view.ScaleX = value; return this; }
        public ViewPropertyAnimator ScaleY(float value) { view.ScaleY = value; return this; }
    }

    public partial class ViewOutlineProvider : Java.Lang.Object
    {
        public static ViewOutlineProvider Background { get; } = new ViewOutlineProvider();
    }
}
