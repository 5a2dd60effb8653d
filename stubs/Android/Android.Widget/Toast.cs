// Stand-in for Android.Widget.Toast (Xamarin.Android binding); showing one prints it on the host's output.
using Android.Content;
using Android.Views;

namespace Android.Widget
{
    public partial class Toast : Java.Lang.Object
    {
        private readonly string text;

        private Toast(string pText) { text = pText; }

        public static Toast MakeText(Context context, string text, ToastLength duration)
        {
            return new Toast(text);
        }

        /// <summary>A text toast has no custom view (API 30 and later).</summary>
        public View View { get; set; }

        public void Show()
        {
            StandIn.Device.Print("toast: " + text);
        }
    }

    public enum ToastLength
    {
        Short = 0,
        Long = 1
    }
}
