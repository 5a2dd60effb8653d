// Stand-in for Android.Manifest (Xamarin.Android binding): permission names.
namespace Android
{
    public partial class Manifest
    {
        public partial class Permission
        {
            public const string AccessCoarseLocation = "android.permission.ACCESS_COARSE_LOCATION";
            public const string AccessFineLocation = "android.permission.ACCESS_FINE_LOCATION";
            public const string Camera = "android.permission.CAMERA";
            public const string Flashlight = "android.permission.FLASHLIGHT";
        }
    }
}
