// Stand-in for Android.OS.Bundle, IBinder and SystemClock (Xamarin.Android binding).
namespace Android.OS
{
    /// <summary>Saved state; the stand-in always passes null.</summary>
    public partial class Bundle : Java.Lang.Object
    {
    }

    public partial interface IBinder
    {
    }

    public partial class SystemClock
    {
        public static long UptimeMillis() => StandIn.UiThread.Now;
    }
}
