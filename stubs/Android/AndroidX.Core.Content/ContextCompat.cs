// Stand-in for AndroidX.Core.Content.ContextCompat (AndroidX binding): permissions from StandIn.Device.Granted.
using Android.Content;
using Android.Content.PM;
using Android.Graphics.Drawables;

namespace AndroidX.Core.Content
{
    public partial class ContextCompat : Java.Lang.Object
    {
        public static Permission CheckSelfPermission(Context context, string permission) => StandIn.Device.Granted.Contains(permission) ? Permission.Granted : Permission.Denied;

        /// <summary>A new drawable per call (drawing is inert); it keeps its resource id, so the host can name it.</summary>
        public static Drawable GetDrawable(Context context, int id) => new GradientDrawable { StandInResource = id };
    }
}
