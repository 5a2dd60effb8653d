// Stand-in for Android.Views.Animations, Android.Views.InputMethods and Android.Animation (Xamarin.Android binding); inert.
using Android.OS;
using Android.Views;

namespace Android.Views.Animations
{
    public abstract partial class Animation : Java.Lang.Object
    {
        public long Duration { get; set; }
    }

    public partial class AlphaAnimation : Animation
    {
        public AlphaAnimation(float fromAlpha, float toAlpha) { }
    }
}

namespace Android.Views.InputMethods
{
    public enum ImeAction { Search = 3 }

    [System.Flags]
    public enum ShowFlags { Forced = 2 }

    [System.Flags]
    public enum HideSoftInputFlags { ImplicitOnly = 1 }

    /// <summary>Only records whether the soft keyboard is up.</summary>
    public partial class InputMethodManager : Java.Lang.Object
    {
        public bool IsKeyboardShown { get; private set; }

        public bool ShowSoftInput(View view, ShowFlags flags) { IsKeyboardShown = true; return true; }
        public void ToggleSoftInput(ShowFlags showFlags, HideSoftInputFlags hideFlags) { IsKeyboardShown = !IsKeyboardShown; }
        public bool HideSoftInputFromWindow(IBinder windowToken, HideSoftInputFlags flags) { IsKeyboardShown = false; return true; }
    }
}

namespace Android.Animation
{
    /// <summary>Placeholder: the app imports the namespace only.</summary>
    internal static class StandInPlaceholder { }
}
