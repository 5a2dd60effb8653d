/*
 * Relative layout used as a tappable panel: it tints its background with one color while pressed
 * and another otherwise, rounds chosen corners with a GradientDrawable, and runs Callback on click
 * when UserInteractionEnabled is set. Colors, corner flags and Radius are read on each draw, so
 * changes take effect at the next redraw.
 */
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Util;
using Android.Views;
using Android.Widget;
using System;

namespace lorbevik.Droid.UIElements
{
    public class UITouchableView : RelativeLayout, View.IOnClickListener
    {
        public UITouchableView(Android.Content.Context context) : base(context)
        {
            Initialize();
        }

        public UITouchableView(Android.Content.Context context, IAttributeSet attrs) : base(context, attrs)
        {
            Initialize();
        }

        public UITouchableView(Android.Content.Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
            Initialize();
        }

        public UITouchableView(Android.Content.Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes)
        {
            Initialize();
        }

        public Action Callback { get; set; }

        private void Initialize()
        {
            // Layouts skip OnDraw by default; clearing the flag makes OnDraw run, and that is
            // where the background and click listener are set up.
            this.SetWillNotDraw(false);
        }

        public bool UserInteractionEnabled;
        public bool TopRoundedCorners;
        public bool BottomRoundedCorners;
        public Color DefaultColor { get; set; }
        public Color HighlightColor { get; set; }
        public bool BottomLeftRoundedCorners;
        public bool BottomRightRoundedCorners;
        public float Radius;

        protected override void OnDraw(Canvas canvas)
        {
            base.OnDraw(canvas);

            // The pressed state is listed first because the first matching state set wins; the
            // empty set matches every other state.
            var stateColorList = new ColorStateList(
                new[] {
                    new [] { Android.Resource.Attribute.StatePressed },
                    new int[] { }
                },
                new int[] { HighlightColor, DefaultColor });
            this.BackgroundTintList = stateColorList;

            var topRadius = 0f;
            var bottomRadius = 0f;
            if (this.TopRoundedCorners)
            {
                topRadius = this.Radius;
            }
            if (this.BottomRoundedCorners)
            {
                bottomRadius = this.Radius;
            }
            var gd = new GradientDrawable();
            // Radii come as x/y pairs for top-left, top-right, bottom-right and bottom-left, so
            // the first four values round the top corners and the last four the bottom ones.
            gd.SetCornerRadii(new float[] { topRadius, topRadius, topRadius, topRadius, bottomRadius, bottomRadius, bottomRadius, bottomRadius });
            // Each single-corner flag replaces the whole array, dropping any top or bottom
            // rounding; when both are set, the bottom-right array is applied last and wins.
            if (this.BottomLeftRoundedCorners)
            {
                gd.SetCornerRadii(new float[] { 0, 0, 0, 0, 0, 0, Radius, Radius });
            }

            if (this.BottomRightRoundedCorners)
            {
                gd.SetCornerRadii(new float[] { 0, 0, 0, 0, Radius, Radius, 0, 0 });
            }
            this.Background = gd;
            this.SetOnClickListener(this);
        }

        public void OnClick(View v)
        {
            // With UserInteractionEnabled false, clicks are swallowed silently.
            if (UserInteractionEnabled)
            {
                Callback?.Invoke();
            }
        }
    }
}
