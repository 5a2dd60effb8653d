// Stand-in for Android.Widget.LinearLayout, RelativeLayout, FrameLayout and ImageView (Xamarin.Android binding); no measuring.
using System;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
    public enum Orientation { Horizontal = 0, Vertical = 1 }

    public partial class LinearLayout : ViewGroup
    {
        public LinearLayout(Context context, IAttributeSet attrs) : base(context, attrs) { }

        public Orientation Orientation { get; set; }

        internal override void StandInApplyAttributes(StandIn.AttributeSet pAttrs)
        {
            base.StandInApplyAttributes(pAttrs);
            if (pAttrs.Android("orientation") != null) Orientation = pAttrs.Android("orientation") == "vertical" ? Orientation.Vertical : Orientation.Horizontal;
        }

        internal override ViewGroup.LayoutParams StandInLayoutParams(int pWidth, int pHeight) { return new LayoutParams(pWidth, pHeight); }
        internal override ViewGroup.LayoutParams StandInDefaultLayoutParams()
        {
            return new LayoutParams(Orientation == Orientation.Vertical ? ViewGroup.LayoutParams.MatchParent : ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent);
        }
        internal override bool StandInCheckLayoutParams(ViewGroup.LayoutParams pParams) { return pParams is LayoutParams; }

        public new partial class LayoutParams : MarginLayoutParams
        {
            public LayoutParams(int width, int height) : base(width, height) { }

            public float Weight { get; set; }
        }
    }

    public partial class RelativeLayout : ViewGroup
    {
        public RelativeLayout(Context context) : base(context) { }
        public RelativeLayout(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public RelativeLayout(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }
        public RelativeLayout(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes) { }

        /// <summary>
        /// Children get plain MarginLayoutParams and any MarginLayoutParams pass the check, unlike
        /// Android, whose RelativeLayout makes and accepts only RelativeLayout.LayoutParams.
        /// </summary>
        internal override ViewGroup.LayoutParams StandInLayoutParams(int pWidth, int pHeight) { return new MarginLayoutParams(pWidth, pHeight); }
        internal override bool StandInCheckLayoutParams(ViewGroup.LayoutParams pParams) { return pParams is MarginLayoutParams; }
    }

    public partial class FrameLayout : ViewGroup
    {
        public FrameLayout(Context context) : base(context) { }
        public FrameLayout(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public FrameLayout(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }
        protected FrameLayout(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        internal override ViewGroup.LayoutParams StandInLayoutParams(int pWidth, int pHeight) { return new LayoutParams(pWidth, pHeight); }
        internal override ViewGroup.LayoutParams StandInDefaultLayoutParams() { return new LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent); }
        internal override bool StandInCheckLayoutParams(ViewGroup.LayoutParams pParams) { return pParams is LayoutParams; }

        public new partial class LayoutParams : MarginLayoutParams
        {
            public LayoutParams(int width, int height) : base(width, height) { }
        }
    }

    public partial class ImageView : View
    {
        public ImageView(Context context) : base(context) { }
        public ImageView(Context context, IAttributeSet attrs) : base(context, attrs) { }

        /// <summary>The drawable resource last set (android:src), else 0.</summary>
        public int ImageResource { get; private set; }
        public Bitmap ImageBitmap { get; private set; }
        public Drawable Drawable { get; private set; }
        /// <summary>
        /// Setting a bitmap leaves Drawable null, unlike Android, which wraps the bitmap in a
        /// BitmapDrawable that Drawable then returns.
        /// </summary>
        public virtual void SetImageBitmap(Bitmap bm) { ImageResource = 0; ImageBitmap = bm; Drawable = null; }
        public virtual void SetImageDrawable(Drawable drawable) { ImageResource = 0; ImageBitmap = null; Drawable = drawable; }

        internal override void StandInApplyAttributes(StandIn.AttributeSet pAttrs)
        {
            base.StandInApplyAttributes(pAttrs);
            string v = pAttrs.Android("src") ?? pAttrs.Any("srcCompat");
            // Only the resource id is kept and no drawable is loaded, so Drawable stays null,
            // unlike Android, where it is the loaded image.
            if (v != null) ImageResource = StandIn.ResourceTable.ResolveReference(v);
        }
    }
}
