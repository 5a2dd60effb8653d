// Stand-in for Android.App.Application and Android.App.ActionBar (Xamarin.Android binding).
namespace Android.App
{
    public partial class Application : Android.Content.Context
    {
        /// <summary>The application context; the host sets it before the launch.</summary>
        public static Android.Content.Context Context { get; set; }
    }

    /// <summary>Only the target of a `using static`; no nested types on purpose.</summary>
    public partial class ActionBar : Java.Lang.Object
    {
    }
}
