// Stand-in for Google.Android.Material.AppBar.AppBarLayout (Xamarin Material binding); a vertical LinearLayout.
using System;
using global::Android.Content;
using global::Android.Runtime;
using global::Android.Util;
using global::Android.Widget;

namespace Google.Android.Material.AppBar
{
    public partial class AppBarLayout : LinearLayout
    {
        public AppBarLayout(Context context, IAttributeSet attrs) : base(context, attrs) { Orientation = Orientation.Vertical; }
    }
}

namespace Google.Android.Material.TabLayout
{
    /// <summary>Placeholder: the app imports the namespace only.</summary>
    internal static class StandInPlaceholder { }
}
