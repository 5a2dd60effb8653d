// Stand-in for Android.OS.Build (Xamarin.Android binding): an Android 11 (API 30) phone.
namespace Android.OS
{
    public enum BuildVersionCodes
    {
        R = 30,
    }

    public partial class Build
    {
        public static string Manufacturer => "StandIn";
        public static string Model => "StandIn Phone";

        public partial class VERSION
        {
            public static BuildVersionCodes SdkInt => BuildVersionCodes.R;
            public static string Release => "11";
        }
    }
}
