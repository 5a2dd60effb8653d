// Stand-in for Android.Widget.Toast (Xamarin.Android binding); showing one prints it on the host's output, and it is Toast.Current until its duration passes.
using Android.Content;
using Android.Views;

namespace Android.Widget
{
    public partial class Toast : Java.Lang.Object
    {
        private readonly string text;
        private readonly ToastLength duration;

        private Toast(string pText, ToastLength pDuration) { text = pText; duration = pDuration; }

        /// <summary>The toast on screen now, or null.</summary>
        public static Toast Current { get; private set; }

        public string Text => text;

        public static Toast MakeText(Context context, string text, ToastLength duration)
        {
            return new Toast(text, duration);
        }

        /// <summary>A text toast has no custom view (API 30 and later).</summary>
        public View View { get; set; }

        public void Show()
        {
            StandIn.Device.Print("toast: " + text);
            // It goes after 2 s, a long one after 3.5 s, as on a device.
            Current = this;
            StandIn.UiThread.Post(() => { if (Current == this) Current = null; }, duration == ToastLength.Long ? 3500 : 2000);
        }
    }

    public enum ToastLength
    {
        Short = 0,
        Long = 1
    }
}
