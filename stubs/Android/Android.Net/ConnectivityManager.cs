// Stand-in for Android.Net.ConnectivityManager/NetworkInfo (Xamarin.Android binding): online as StandIn.Device.Online says.
namespace Android.Net
{
    public partial class ConnectivityManager : Java.Lang.Object
    {
        /// <summary>The network in use, or null when the device is offline.</summary>
        public NetworkInfo ActiveNetworkInfo => StandIn.Device.Online ? new NetworkInfo() : null;
    }

    public partial class NetworkInfo : Java.Lang.Object
    {
        public bool IsAvailable => StandIn.Device.Online;
        public bool IsConnected => StandIn.Device.Online;
    }
}
