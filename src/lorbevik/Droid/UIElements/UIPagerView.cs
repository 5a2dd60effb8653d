/*
 * ViewPager that records a swipe direction and an animation duration, taken from layout attributes
 * or constructor arguments, and keeps IsSwiping current through a page change listener it
 * registers on itself.
 */
using Android.Content;
using Android.Content.Res;
using Android.Util;
using Android.Views;
using AndroidX.ViewPager.Widget;
using static AndroidX.ViewPager.Widget.ViewPager;

namespace lorbevik.Droid.UIElements
{
    public class UIPagerView : ViewPager
    {
        public const int DEFAULT_ANIMATION_DURATION = 500;

        public ESwipeDirection SwipeDirection { get; set; }

        public int AnimationDuration { get; set; }

        public bool IsSwiping { get; private set; }

        public UIPagerView(Context pContext) : base(pContext)
        {
            this.Initialize(ESwipeDirection.Horizontal, true, DEFAULT_ANIMATION_DURATION);
        }

        public UIPagerView(Context pContext, IAttributeSet pAttrs) : base(pContext, pAttrs)
        {
            this.InitializeWithAttr(pAttrs);
        }

        /// <summary>
        /// Unlike the single-argument constructor, this one defaults to vertical swiping.
        /// </summary>
        public UIPagerView(Context pContext, ESwipeDirection pSwipeDirection = ESwipeDirection.Vertical,
                                       bool pIsSwipeEnabled = true, int pAnimDuration = DEFAULT_ANIMATION_DURATION) : base(pContext)
        {
            this.Initialize(pSwipeDirection, pIsSwipeEnabled, pAnimDuration);
        }

        private void Initialize(ESwipeDirection pSwipeDirection, bool pSwipeEnabled, int pAnimationDuration)
        {
            this.SwipeDirection = pSwipeDirection;
            this.AnimationDuration = pAnimationDuration;

            this.AddOnPageChangeListener(new UIViewPagerViewChangeListener(this));
        }

        private void InitializeWithAttr(IAttributeSet attrs)
        {
            // Index 1 of the styleable holds the swipe direction and index 0 the duration; missing
            // values fall back to horizontal and DEFAULT_ANIMATION_DURATION, and Recycle releases
            // the typed array.
            TypedArray array = this.Context.ObtainStyledAttributes(attrs, Resource.Styleable.UIPagerView);
            this.SwipeDirection = (ESwipeDirection)array.GetInt(1, (int)ESwipeDirection.Horizontal);
            this.AnimationDuration = array.GetInt(0, DEFAULT_ANIMATION_DURATION);
            array.Recycle();

            this.AddOnPageChangeListener(new UIViewPagerViewChangeListener(this));
        }

        public class UIViewPagerViewChangeListener : SimpleOnPageChangeListener
        {
            private UIPagerView viewPager;

            public UIViewPagerViewChangeListener(UIPagerView pViewPager)
            {
                this.viewPager = pViewPager;
            }

            public override void OnPageScrollStateChanged(int state)
            {
                // Dragging and settling both count as swiping, so IsSwiping stays true until the
                // page comes to rest.
                this.viewPager.IsSwiping = state == ScrollStateDragging || state == ScrollStateSettling;
            }
        }

        public enum ESwipeDirection
        {
            /// <summary>
            /// Layout attributes map to these by integer value: Vertical is 0 and Horizontal is 1.
            /// </summary>
            Vertical,
            Horizontal
        }
    }
}
