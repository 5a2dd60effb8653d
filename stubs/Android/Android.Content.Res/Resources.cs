// Stand-in for Android.Content.Res.Resources and Configuration (Xamarin.Android binding): a portrait phone.
using System;
using Android.Util;

namespace Android.Content.Res
{
    public enum Orientation
    {
        Portrait = 1,
    }

    [Flags]
    public enum ScreenLayout
    {
        SizeNormal = 2,
        SizeLarge = 3,
        SizeMask = 15,
    }

    public partial class Resources : Java.Lang.Object
    {
        /// <summary>The resources of the stand-in device (one screen, one configuration).</summary>
        internal static readonly Resources Device = new Resources();

        public Configuration Configuration { get; } = new Configuration();

        public DisplayMetrics DisplayMetrics { get; } = new DisplayMetrics();
    }

    /// <summary>Portrait, normal size; the language is "en" unless the environment variable LORBEVIK_LANGUAGE names another.</summary>
    public partial class Configuration : Java.Lang.Object
    {
        public Orientation Orientation { get; set; } = Orientation.Portrait;

        public ScreenLayout ScreenLayout { get; set; } = ScreenLayout.SizeNormal;

        public Java.Util.Locale Locale { get; set; } = new Java.Util.Locale(Environment.GetEnvironmentVariable("LORBEVIK_LANGUAGE") ?? "en");
    }
}
