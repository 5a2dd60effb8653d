// Stand-in for AndroidX.AppCompat.Widget.Toolbar and PopupMenu (Xamarin AndroidX binding); title and icon kept, no rendering.
using System;
using Android.Content;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace AndroidX.AppCompat.Widget
{
    public partial class Toolbar : ViewGroup
    {
        public Toolbar(Context context) : base(context) { }
        public Toolbar(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public Toolbar(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }
        protected Toolbar(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public string Title { get; set; }
        public Drawable NavigationIcon { get; set; }

        internal override void StandInApplyAttributes(StandIn.AttributeSet pAttrs)
        {
            base.StandInApplyAttributes(pAttrs);
            // Only title is read here; the AndroidX Toolbar also applies navigationIcon, subtitle
            // and other toolbar attributes from XML.
            if (pAttrs.Any("title") != null) Title = StandIn.ResourceTable.ResolveText(pAttrs.Any("title"));
        }
    }

    public partial class PopupMenu : Java.Lang.Object
    {
    }
}
