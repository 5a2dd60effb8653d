// Stand-in for Android.Locations.LocationManager/Location (Xamarin.Android binding): the position the host sets.
namespace Android.Locations
{
    /// <summary>Both providers are enabled only while the host has given the device a location; GPS may have no fix yet.</summary>
    public partial class LocationManager : Java.Lang.Object
    {
        public const string GpsProvider = "gps";
        public const string NetworkProvider = "network";

        public bool IsProviderEnabled(string provider) => StandIn.Device.Location != null;

        public Location GetLastKnownLocation(string provider)
        {
            var vLocation = StandIn.Device.Location;
            return vLocation == null || (provider == GpsProvider && StandIn.Device.GpsWithoutFix) ? null : new Location(provider) { Latitude = vLocation.Value.Latitude, Longitude = vLocation.Value.Longitude };
        }
    }

    public partial class Location : Java.Lang.Object
    {
        public Location(string provider)
        {
            Provider = provider;
        }

        public string Provider { get; }
        public double Latitude { get; set; }
        public double Longitude { get; set; }
    }
}
