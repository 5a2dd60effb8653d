// Stand-in for Android.Views.Window, IWindowManager and Display (Xamarin.Android binding); a decor view holding the content frame.
using Android.Content;
using Android.Graphics;
using Android.Widget;

namespace Android.Views
{
    /// <summary>
    /// The window of an activity or dialog: DecorView is a FrameLayout whose single child is the
    /// content FrameLayout (Android.Resource.Id.Content) that SetContentView fills.
    /// </summary>
    public partial class Window : Java.Lang.Object
    {
        private readonly FrameLayout content;

        public Window(Context pContext)
        {
            Context = pContext;
            var vDecor = new FrameLayout(pContext) { StandInIsDecor = true };
            content = new FrameLayout(pContext) { Id = Android.Resource.Id.Content };
            vDecor.AddView(content, new FrameLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent));
            DecorView = vDecor;
        }

        public Context Context { get; private set; }
        public View DecorView { get; private set; }
        public WindowManagerFlags Flags { get; private set; }
        public SoftInput SoftInputMode { get; private set; }

        public void SetContentView(int layoutResID)
        {
            content.RemoveAllViews();
            LayoutInflater.From(Context).Inflate(layoutResID, content, true);
        }

        public void SetContentView(View view)
        {
            content.RemoveAllViews();
            content.AddView(view, new FrameLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent));
        }

        public void AddFlags(WindowManagerFlags flags) { Flags |= flags; }
        public void ClearFlags(WindowManagerFlags flags) { Flags &= ~flags; }
        public void SetSoftInputMode(SoftInput mode) { SoftInputMode = mode; }
        public void SetStatusBarColor(Color color) { }
        public void SetNavigationBarColor(Color color) { }
        public void SetBackgroundDrawableResource(int resId) { }
    }

    public partial interface IWindowManager
    {
        Display DefaultDisplay { get; }
    }

    public partial class Display : Java.Lang.Object
    {
        /// <summary>The screen size in pixels (StandIn.ViewTree.ScreenWidth/ScreenHeight).</summary>
        public void GetRealSize(Point outSize)
        {
            outSize.X = StandIn.ViewTree.ScreenWidth;
            outSize.Y = StandIn.ViewTree.ScreenHeight;
        }
    }
}
