/*
 * Shows a popup with a title, a description and two buttons, and no image. InflateView finds the
 * views in its layout. If the data is an IActionsPopup, it sets the texts and upper-cased labels
 * and wires each button to dismiss the popup and then run its callback. InflateViewTheme colours
 * the container, texts and buttons from that data. Both hooks run from the base constructor, and
 * for any other data type both leave the layout untouched.
 */
using System;

using Android.App;
using Android.Widget;
using Android.Content;
using Android.Graphics.Drawables;
using Android.Graphics;
using Android.Content.Res;

using core.Interfaces.Popups;

using lorbevik.Droid.Utils;

namespace lorbevik.Droid.UIElements.UIPopup
{
    internal class UIActionsPopup : UIPopup
    {
        /// <summary>
        /// Like the other views below, this is set in InflateView during base construction, before
        /// this class's constructor body.
        /// </summary>
        protected LinearLayout ContainerView { get; private set; }

        protected TextView TitleTextView { get; private set; }
        protected TextView DescriptionTextView { get; private set; }
        
        protected UITouchableView FirstActionTouchableView { get; private set; }
        protected TextView FirstActionTitleTextView { get; private set; }
   
        protected UITouchableView SecondActionTouchableView { get; private set; }
        protected TextView SecondActionTitleTextView { get; private set; }

        /// <summary>
        /// Read by the base Build call while the base constructor runs.
        /// </summary>
        protected override Int32 Layout { get => Resource.Layout.uiactionspopup; }

        /// <summary>
        /// Nothing is left to do here, because the base constructor has already built and themed
        /// the popup.
        /// </summary>
        public UIActionsPopup(Context pContext, core.Interfaces.Popups.IPopup pPopup) : base(pContext, pPopup)
        {
            
        }

        public override void InflateView()
        {
            ContainerView = this.Content.FindViewById<LinearLayout>(Resource.Id.container);

            TitleTextView = this.Content.FindViewById<TextView>(Resource.Id.title);
            DescriptionTextView = this.Content.FindViewById<TextView>(Resource.Id.description);
            
            FirstActionTouchableView = this.Content.FindViewById<UITouchableView>(Resource.Id.firstaction);
            FirstActionTitleTextView = this.Content.FindViewById<TextView>(Resource.Id.firstactiontitle);
                   
            SecondActionTouchableView = this.Content.FindViewById<UITouchableView>(Resource.Id.secondaction);
            SecondActionTitleTextView = this.Content.FindViewById<TextView>(Resource.Id.secondactiontitle);

            // Any popup data that is not an IActionsPopup gives null here, so no text is set and
            // no button is wired.
            IActionsPopup? actionsPopup = popup as IActionsPopup;
            if (actionsPopup != null)
            {
                TitleTextView.Text = actionsPopup.Title;
                DescriptionTextView.Text = actionsPopup.Description;
                
                // The upper-casing follows the current culture, and a null label throws.
                FirstActionTitleTextView.Text = actionsPopup.FirstAction.ToUpper();
                FirstActionTouchableView.UserInteractionEnabled = true;
                // The popup closes before the callback runs, and a null callback is simply
                // skipped.
                FirstActionTouchableView.Callback = () =>
                {
                    this.Dismiss();
                    actionsPopup.FirstActionCallback?.Invoke();
                };
                
                SecondActionTitleTextView.Text = actionsPopup.SecondAction.ToUpper();
                SecondActionTouchableView.UserInteractionEnabled = true;
                SecondActionTouchableView.Callback = () =>
                {
                    this.Dismiss();
                    actionsPopup.SecondActionCallback?.Invoke();
                };
            }
        }

        public override void InflateViewTheme()
        {
            IActionsPopup? actionsPopup = popup as IActionsPopup;
            if (actionsPopup != null)
            {
                var backgroundDrawable = new GradientDrawable();

                // The container and both buttons use the same 16.ToDP() radius.
                backgroundDrawable.SetCornerRadius(16.ToDP());
                ContainerView.Background = backgroundDrawable;
                // The only state set is empty and so matches every state, which means the
                // background colour applies whether the view is pressed, focused or neither.
                ContainerView.BackgroundTintList = new ColorStateList(new int[][] { new int[] { } }, new int[] { actionsPopup.BackgroundColor.ToColor() });
                
                TitleTextView.SetTextColor(actionsPopup.TitleColor.ToColor());
                
                DescriptionTextView.SetTextColor(actionsPopup.DescriptionColor.ToColor());

                FirstActionTitleTextView.SetTextColor(actionsPopup.FirstActionTextColor.ToColor());
                FirstActionTouchableView.Radius = 16.ToDP();
                // Only the first button's bottom-left corner is rounded, matching the container's
                // corner on that side.
                FirstActionTouchableView.BottomLeftRoundedCorners = true;
                // Both colours are the same, so a press does not change the button's colour.
                FirstActionTouchableView.DefaultColor = FirstActionTouchableView.HighlightColor = actionsPopup.FirstActionBackgroundColor.ToColor();

                SecondActionTitleTextView.SetTextColor(actionsPopup.SecondActionTextColor.ToColor());
                SecondActionTouchableView.Radius = 16.ToDP();
                // This button rounds its bottom-right corner, mirroring the first button.
                SecondActionTouchableView.BottomRightRoundedCorners = true;
                SecondActionTouchableView.DefaultColor = SecondActionTouchableView.HighlightColor = actionsPopup.SecondActionBackgroundColor.ToColor();
            }
        }
    }
}
