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
    public enum StatusBarVisibility { Visible = 0 }

    [Flags]
    public enum SystemUiFlags { Visible = 0, LightStatusBar = 8192 }

    public enum MotionEventActions { Down = 0, Up = 1, Move = 2, Cancel = 3 }
}
