// Stand-in for Com.Airbnb.Lottie.LottieAnimationView (Xamarin Lottie binding); the animation name is kept, nothing plays.
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Widget;

namespace Com.Airbnb.Lottie
{
    public partial class LottieAnimationView : ImageView
    {
        public LottieAnimationView(Context context, IAttributeSet attrs) : base(context, attrs) { }

        /// <summary>The asset name last given to SetAnimation.</summary>
        public string AnimationName { get; private set; }

        public void SetAnimation(string assetName) { AnimationName = assetName; }
    }
}
