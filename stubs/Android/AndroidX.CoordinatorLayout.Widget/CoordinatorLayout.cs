// Stand-in for AndroidX.CoordinatorLayout.Widget.CoordinatorLayout (Xamarin AndroidX binding); a plain container.
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace AndroidX.CoordinatorLayout.Widget
{
    public partial class CoordinatorLayout : ViewGroup
    {
        public CoordinatorLayout(Context context, IAttributeSet attrs) : base(context, attrs) { }

        /// <summary>
        /// Plain MarginLayoutParams are made and accepted, unlike AndroidX, which uses
        /// CoordinatorLayout.LayoutParams.
        /// </summary>
        internal override ViewGroup.LayoutParams StandInLayoutParams(int pWidth, int pHeight) { return new ViewGroup.MarginLayoutParams(pWidth, pHeight); }
        internal override bool StandInCheckLayoutParams(ViewGroup.LayoutParams pParams) { return pParams is ViewGroup.MarginLayoutParams; }
    }
}
