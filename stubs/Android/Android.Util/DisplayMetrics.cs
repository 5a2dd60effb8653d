// Stand-in for Android.Util (Xamarin.Android binding): attribute sets and the display metrics of a phone.
namespace Android.Util
{
    /// <summary>Layout attributes; the stand-in inflater passes null.</summary>
    public partial interface IAttributeSet
    {
    }

    public enum DisplayMetricsDensity
    {
    }

    /// <summary>A 6.1" 1080x2340 phone at 420 dpi (density 2.625).</summary>
    public partial class DisplayMetrics : Java.Lang.Object
    {
        public float Density { get; set; } = 2.625f;
        public float ScaledDensity { get; set; } = 2.625f;
        public DisplayMetricsDensity DensityDpi { get; set; } = (DisplayMetricsDensity)420;
        public float Xdpi { get; set; } = 411f;
        public float Ydpi { get; set; } = 411f;
    }
}
