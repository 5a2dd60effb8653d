/*
 * Holds the title, description and Lottie animation view of one walkthrough page and fills them
 * from a WalkthroughStep. SetData also sizes the animation and the side margins of the texts by
 * device type each time it runs, because a recycled holder may be bound to any step. Tablets get a
 * 380 x 300 dp animation and 150 dp side margins, and other devices a 280 x 200 dp animation and
 * 15 dp margins. Views are looked up once in the constructor and reused.
 */
using Android.Views;
using AndroidX.RecyclerView.Widget;
using Android.Widget;
using lorbevik.Droid.Utils;
using core.Models;
using Com.Airbnb.Lottie;
using core;

namespace lorbevik.Droid.Controllers.Walkthrough.Holders
{
    using View = Android.Views.View;
    internal sealed class WalkthroughStepViewHolder : RecyclerView.ViewHolder
    {
        #region Properties

        public TextView Title;
        public TextView Description;
        public LottieAnimationView AnimationView;

        #endregion

        #region Constructors

        /// <summary>
        /// Looks the three views up once so that each bind only sets values.
        /// </summary>
        public WalkthroughStepViewHolder(View pView) : base(pView)
        {
            Title = pView.FindViewById<TextView>(Resource.Id.step_title_label);
            Description = pView.FindViewById<TextView>(Resource.Id.step_description_label);
            AnimationView = pView.FindViewById<LottieAnimationView>(Resource.Id.animation_view);
        }

        #endregion

        #region Methods

        public void SetData(WalkthroughStep pStep)
        {
            Title.Text = pStep.Title;
            Description.Text = pStep.Description;
            Title.SetTextColor(PCL.theme.ViewTitleTextPrimary.ToColor());
            Description.SetTextColor(PCL.theme.ViewDescriptionTextPrimary.ToColor());

            // Changes the existing layout params and assigns them back so the new size triggers a
            // relayout.
            var animationParams = AnimationView.LayoutParameters;
            animationParams.Width = PCL.device.IsTablet ? 380.ToDP() : 280.ToDP();
            animationParams.Height = PCL.device.IsTablet ? 300.ToDP() : 200.ToDP();
            AnimationView.LayoutParameters = animationParams;

            // The cast assumes the title sits in a LinearLayout; it sets only the left and right
            // margins and keeps the rest.
            var titleMargins = Title.LayoutParameters as LinearLayout.LayoutParams;
            titleMargins.LeftMargin = PCL.device.IsTablet ? 150.ToDP() : 15.ToDP();
            titleMargins.RightMargin = PCL.device.IsTablet ? 150.ToDP() : 15.ToDP();
            Title.LayoutParameters = titleMargins;

            // Uses the same side margins as the title so both texts line up.
            var descriptionMargins = Description.LayoutParameters as LinearLayout.LayoutParams;
            descriptionMargins.LeftMargin = PCL.device.IsTablet ? 150.ToDP() : 15.ToDP();
            descriptionMargins.RightMargin = PCL.device.IsTablet ? 150.ToDP() : 15.ToDP();
            Description.LayoutParameters = descriptionMargins;

            // File is a name without extension, so "intro" loads the asset intro.json. With no
            // file the recycled view's previous animation is cleared.
            if (!string.IsNullOrEmpty(pStep.File))
                AnimationView.SetAnimation(pStep.File + ".json");
            else
                AnimationView.SetImageDrawable(null);
        }

        #endregion
    }
}
