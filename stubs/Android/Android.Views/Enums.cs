// Stand-in for the Android.Views enums (Xamarin.Android binding); values as on Android.
using System;

namespace Android.Views
{
    public enum ViewStates { Visible = 0, Invisible = 4, Gone = 8 }

    [Flags]
    public enum WindowManagerFlags
    {
        BlurBehind = 4,
        TranslucentStatus = 67108864,
        TranslucentNavigation = 134217728,
        DrawsSystemBarBackgrounds = -2147483648
    }

    [Flags]
    public enum SoftInput { StateAlwaysHidden = 3, AdjustPan = 32 }

    [Flags]
    public enum StatusBarVisibility { }

    [Flags]
    public enum SystemUiFlags { LightStatusBar = 8192 }

    public enum MotionEventActions { Down = 0, Up = 1, Move = 2 }
}
