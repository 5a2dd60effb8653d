/*
 * A non-cancelable modal that reports the progress of a home data update, switches to an error
 * state with a retry button, and returns to the progress state when retry is pressed. InflateView
 * finds the header and container views, InflateViewTheme colors them, and ManageView sets the
 * translated texts and resets the progress bar to an indeterminate 0%. The hosting view then calls
 * ManageProgress as the update advances and ManageError on failure. Pressing retry runs the same
 * reset as ManageView before invoking OnRetryCallback, so each attempt starts from the initial
 * progress state.
 */
using AndroidX.Fragment.App;

using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Content.Res;

using Com.Airbnb.Lottie;

using lorbevik.Droid.Utils;
using lorbevik.Droid.UIElements;
using lorbevik.Droid.UIElements.UIModals;
using static core.PCL;
using core.Enums.Utils;
using core.Utils;
using System;

namespace lorbevik.Droid.Controllers.Home
{
    /// <summary>
    /// Abstract base for the phone and tablet modals, which supply only the layout and the bottom
    /// sheet state.
    /// </summary>
    [global::Android.Runtime.Preserve(AllMembers = true)]
    internal abstract class HomeDataUpdateModalView : UIModalView
    {
        protected Android.Views.View ContentView { get; private set; }

        protected LinearLayout HeaderView { get; private set; }

        protected UITouchableView CloseTouchableView { get; private set; }

        protected ImageView CloseTouchableImageView { get; private set; }

        protected LottieAnimationView LottieAnimationView { get; set; }

        protected TextView TitleTextView { get; private set; }

        protected TextView DescriptionTextView { get; private set; }

        protected LinearLayout ContainerView { get; private set; }

        protected TextView ProgressBarTextView { get; private set; }

        protected UIProgressBarView ProgressBarView { get; private set; }

        protected UITouchableView ActionButtonTouchableView { get; private set; }

        protected TextView ActionButtonTextView { get; private set; }

        /// <summary>
        /// Invoked by OnActionClicked after the modal is reset. When it is null, retry only resets
        /// the modal's texts and progress.
        /// </summary>
        public Action OnRetryCallback { get; set; } = null;

        public HomeDataUpdateModalView(View pParentView) : base(pParentView)
        {
            // Marks the modal as not cancelable, so the close button's dismiss callback set in the
            // theme step is the close path provided here.
            Cancelable = false;
        }

        /// <summary>
        /// The theme helpers use most views without null checks, so InflateView must have located
        /// them first.
        /// </summary>
        public override void InflateViewTheme()
        {
            InflateHeaderViewTheme();
            InflateContainerViewTheme();
        }

        protected override void InflateView()
        {
            InflateHeaderView();
            InflateContainerView();
        }

        public override void ManageView()
        {
            ManageHeaderView();
            ManageContainerView();
        }

        #region TitleView

        protected virtual void InflateHeaderViewTheme()
        {
            if (HeaderView is not null)
            {
                GradientDrawable lGradientDrawable = new GradientDrawable();
                // The eight values are x/y radius pairs for top-left, top-right, bottom-right and
                // bottom-left, so only the top corners are rounded (16dp).
                lGradientDrawable.SetCornerRadii(new float[] { 16.ToDP(), 16.ToDP(), 16.ToDP(), 16.ToDP(), 0.ToDP(), 0.ToDP(), 0.ToDP(), 0.ToDP() });

                HeaderView.Background = lGradientDrawable;
                // The single empty state set matches every state, so the header is always tinted
                // with the modal background color.
                HeaderView.BackgroundTintList = new ColorStateList(
                    new int[][] { new int[] { } },
                    new int[] { core.PCL.theme.ModalViewBackgroundPrimary.ToColor() });
            }

            CloseTouchableImageView?.SetImageDrawable(EImage.Icon_Close_Black.GetDrawable(Context, core.PCL.theme.ModalViewCloseIconPrimary.ToColor()));
            CloseTouchableView.TopRoundedCorners = CloseTouchableView.BottomRoundedCorners = true;
            CloseTouchableView.Radius = 15.ToDP();
            CloseTouchableView.DefaultColor = core.PCL.theme.ModalViewCloseBackgroundPrimary.ToColor();
            CloseTouchableView.HighlightColor = core.PCL.theme.ModalViewCloseBackgroundPrimary.ToColor();
            CloseTouchableView.UserInteractionEnabled = true;
            // Dismissing with state loss allowed lets the close button work even if the host's
            // state has already been saved.
            CloseTouchableView.Callback = () => { DismissAllowingStateLoss(); };

            // The animation asset name is the theme value with ".json" appended.
            LottieAnimationView.SetAnimation($"{core.PCL.theme.HomeUpdateLottieAnimation}.json");

            TitleTextView.SetTextColor(core.PCL.theme.ModalViewTitleTextPrimary.ToColor());
            DescriptionTextView.SetTextColor(core.PCL.theme.ModalViewDescriptionTextPrimary.ToColor());
        }

        protected virtual void InflateHeaderView()
        {
            HeaderView = Content.FindViewById<LinearLayout>(Resource.Id.modal_header_view);

            CloseTouchableView = Content.FindViewById<UITouchableView>(Resource.Id.modal_header_close_touchable_view);
            CloseTouchableImageView = Content.FindViewById<ImageView>(Resource.Id.modal_header_close_imageview);

            LottieAnimationView = Content.FindViewById<LottieAnimationView>(Resource.Id.modal_home_update_imageview);

            TitleTextView = Content.FindViewById<TextView>(Resource.Id.modal_header_title_textview);
            DescriptionTextView = Content.FindViewById<TextView>(Resource.Id.modal_description_textview);
        }

        protected virtual void ManageHeaderView()
        {
            TitleTextView.Text = StringExtension.Translate("HomeDataUpdateTitle");
            DescriptionTextView.Text = StringExtension.Translate("HomeDataUpdateDescription");
        }

        #endregion

        #region Container View

        protected virtual void InflateContainerViewTheme()
        {
            ContainerView?.SetBackgroundColor(core.PCL.theme.ModalViewBackgroundPrimary.ToColor());
            ProgressBarTextView.SetTextColor(core.PCL.theme.ModalViewProgressForegroundPrimary.ToColor());

            // Mutate gives this bar its own drawable state, so the color filter does not spread to
            // other views sharing the same drawable.
            Drawable lDrawable = ProgressBarView.ProgressDrawable.Mutate();
            lDrawable.SetColorFilter(core.PCL.theme.ModalViewProgressForegroundPrimary.ToColor(), PorterDuff.Mode.SrcIn);
            ProgressBarView.ProgressDrawable = lDrawable;

            // The indeterminate drawable is recolored separately because the bar switches between
            // the two modes.
            Drawable lDrawableIndeterminate = ProgressBarView.IndeterminateDrawable.Mutate();
            lDrawableIndeterminate.SetColorFilter(core.PCL.theme.ModalViewProgressForegroundPrimary.ToColor(), PorterDuff.Mode.SrcIn);
            ProgressBarView.IndeterminateDrawable = lDrawableIndeterminate;

            ActionButtonTouchableView.Radius = 5.ToDP();
            ActionButtonTouchableView.TopRoundedCorners = ActionButtonTouchableView.BottomRoundedCorners = true;
            ActionButtonTouchableView.UserInteractionEnabled = true;
            ActionButtonTouchableView.DefaultColor = core.PCL.theme.ModalViewButtonPrimary.ToColor();
            ActionButtonTouchableView.HighlightColor = core.PCL.theme.ModalViewButtonPrimary.ToColor();
            ActionButtonTextView.SetTextColor(Color.White);
        }

        protected virtual void InflateContainerView()
        {
            ContainerView = Content.FindViewById<LinearLayout>(Resource.Id.modal_container_view);
            ProgressBarTextView = Content.FindViewById<TextView>(Resource.Id.modal_percentage_textview);
            ProgressBarView = Content.FindViewById<UIProgressBarView>(Resource.Id.modal_horizontal_progress);
            ActionButtonTouchableView = Content.FindViewById<UITouchableView>(Resource.Id.modal_action_button_touchable_view);
            ActionButtonTextView = Content.FindViewById<TextView>(Resource.Id.modal_action_button_textview);

            ActionButtonTextView.Text = StringExtension.Translate("HomeDataUpdateRetry");

            // Removing the handler before adding it keeps a single subscription if the container
            // is inflated again.
            ActionButtonTouchableView.Callback -= OnActionClicked;
            ActionButtonTouchableView.Callback += OnActionClicked;
        }

        /// <summary>
        /// Restores the initial state: progress 0 shown as "0%", indeterminate animation, bar and
        /// percentage visible, retry button hidden.
        /// </summary>
        protected virtual void ManageContainerView()
        {
            ProgressBarView.Progress = 0;
            ProgressBarTextView.Text = $"{ProgressBarView.Progress}%";
            ProgressBarView.SetIndeterminate();
            ProgressBarView.Visibility = ProgressBarTextView.Visibility = ViewStates.Visible;
            ActionButtonTouchableView.Visibility = ViewStates.Gone;
        }

        /// <summary>
        /// Below 100 the bar switches to determinate and shows the truncated value. At 100 or more
        /// it returns to indeterminate. For example, 42.7 sets progress 42 and text "42%", while
        /// 100 shows "100%" on an indeterminate bar.
        /// </summary>
        public void ManageProgress(double pPercentage)
        {
            if (pPercentage < 100)
            {
                if (ProgressBarView.Indeterminate) ProgressBarView.SetDeterminate();
                ProgressBarView.Progress = (int)pPercentage;
            }
            else
            {
                ProgressBarView.SetIndeterminate();
            }
            ProgressBarTextView.Text = $"{(int)pPercentage}%";
        }

        /// <summary>
        /// Replaces the header texts with the error and swaps the progress display for the retry
        /// button. ManageContainerView later reverses the visibility changes.
        /// </summary>
        public void ManageError(string pTitle, string pMessage)
        {
            TitleTextView.Text = pTitle;
            DescriptionTextView.Text = pMessage;

            ProgressBarView.Visibility = ProgressBarTextView.Visibility = ViewStates.Gone;
            ActionButtonTouchableView.Visibility = ViewStates.Visible;
        }

        #endregion

        /// <summary>
        /// Resetting the header and container before the callback restores the update title and
        /// description that ManageError replaced.
        /// </summary>
        protected virtual void OnActionClicked()
        {
            ManageHeaderView();
            ManageContainerView();
            OnRetryCallback?.Invoke();
        }
    }
}
