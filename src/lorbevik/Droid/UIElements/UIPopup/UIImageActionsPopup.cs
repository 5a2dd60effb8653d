/*
 * Shows a popup with an image, a title, a description and two buttons. InflateView looks up the
 * views in its layout. If the data is an IImageActionsPopup, it fills in the texts and upper-cased
 * button labels and wires each button to close the popup before running its callback.
 * InflateViewTheme then colours the container, image, texts and buttons from the same data. Both
 * hooks run from the base constructor, in that order. If the data is another popup type, both skip
 * their work and the layout keeps its inflated defaults.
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
    internal class UIImageActionsPopup : UIPopup
    {
        /// <summary>
        /// Like the other views below, this is assigned in InflateView during base construction and
        /// stays null if its id is missing from the layout.
        /// </summary>
        protected LinearLayout ContainerView { get; private set; }

        protected ImageView ImageView { get; private set; }
        protected TextView TitleTextView { get; private set; }
        protected TextView DescriptionTextView { get; private set; }
        
        protected UITouchableView FirstActionTouchableView { get; private set; }
        protected TextView FirstActionTitleTextView { get; private set; }
   
        protected UITouchableView SecondActionTouchableView { get; private set; }
        protected TextView SecondActionTitleTextView { get; private set; }

        /// <summary>
        /// Read by the base Build call before this class's constructor body runs.
        /// </summary>
        protected override Int32 Layout { get => Resource.Layout.uiimageactionspopup; }

        /// <summary>
        /// The body is empty because the base constructor has already built and themed the popup.
        /// </summary>
        public UIImageActionsPopup(Context pContext, core.Interfaces.Popups.IPopup pPopup) : base(pContext, pPopup)
        {
            
        }

        public override void InflateView()
        {
            ContainerView = this.Content.FindViewById<LinearLayout>(Resource.Id.container);

            ImageView = this.Content.FindViewById<ImageView>(Resource.Id.image);
            TitleTextView = this.Content.FindViewById<TextView>(Resource.Id.title);
            DescriptionTextView = this.Content.FindViewById<TextView>(Resource.Id.description);
            
            FirstActionTouchableView = this.Content.FindViewById<UITouchableView>(Resource.Id.firstaction);
            FirstActionTitleTextView = this.Content.FindViewById<TextView>(Resource.Id.firstactiontitle);
                   
            SecondActionTouchableView = this.Content.FindViewById<UITouchableView>(Resource.Id.secondaction);
            SecondActionTitleTextView = this.Content.FindViewById<TextView>(Resource.Id.secondactiontitle);

            // The as-cast gives null for any other popup type, which skips all text and button
            // setup.
            IImageActionsPopup? imageActionsPopup = popup  as IImageActionsPopup;
            if (imageActionsPopup != null)
            {
                TitleTextView.Text = imageActionsPopup.Title;
                DescriptionTextView.Text = imageActionsPopup.Description;
                
                // ToUpper follows the current culture; a null label throws here.
                FirstActionTitleTextView.Text = imageActionsPopup.FirstAction.ToUpper();
                FirstActionTouchableView.UserInteractionEnabled = true;
                // Dismissing first means the popup is already closing when the callback runs, for
                // example if the callback opens another popup. A null callback is skipped.
                FirstActionTouchableView.Callback = () =>
                {
                    this.Dismiss();
                    imageActionsPopup.FirstActionCallback?.Invoke();
                };
                
                SecondActionTitleTextView.Text = imageActionsPopup.SecondAction.ToUpper();
                SecondActionTouchableView.UserInteractionEnabled = true;
                SecondActionTouchableView.Callback = () =>
                {
                    this.Dismiss();
                    imageActionsPopup.SecondActionCallback?.Invoke();
                };
            }
        }

        public override void InflateViewTheme()
        {
            IImageActionsPopup? imageActionsPopup = popup as IImageActionsPopup;
            if (imageActionsPopup != null)
            {
                var backgroundDrawable = new GradientDrawable();
                // The container and both buttons share this 16.ToDP() radius.
                backgroundDrawable.SetCornerRadius(16.ToDP());
                ContainerView.Background = backgroundDrawable;
                // A single empty state set matches every view state, so BackgroundColor tints the
                // otherwise colourless GradientDrawable in every state, pressed or not.
                ContainerView.BackgroundTintList = new ColorStateList(new int[][] { new int[] { } }, new int[] { imageActionsPopup.BackgroundColor.ToColor() });
                
                // The drawable is built from Image with ImageColor applied, and only then is the
                // view made visible.
                ImageView.SetImageDrawable(imageActionsPopup.Image.GetDrawable(this.Context, imageActionsPopup.ImageColor.ToColor()));
                ImageView.Visibility = Android.Views.ViewStates.Visible;
                
                TitleTextView.SetTextColor(imageActionsPopup.TitleColor.ToColor());
                
                DescriptionTextView.SetTextColor(imageActionsPopup.DescriptionColor.ToColor());

                FirstActionTitleTextView.SetTextColor(imageActionsPopup.FirstActionTextColor.ToColor());
                FirstActionTouchableView.Radius = 16.ToDP();
                // The first button rounds only its bottom-left corner and the second only its
                // bottom-right, so together they follow the container's rounded bottom edge.
                FirstActionTouchableView.BottomLeftRoundedCorners = true;
                // Default and highlight get the same colour, so pressing the button shows no
                // colour change.
                FirstActionTouchableView.DefaultColor = FirstActionTouchableView.HighlightColor = imageActionsPopup.FirstActionBackgroundColor.ToColor();

                SecondActionTitleTextView.SetTextColor(imageActionsPopup.SecondActionTextColor.ToColor());
                SecondActionTouchableView.Radius = 16.ToDP();
                SecondActionTouchableView.BottomRightRoundedCorners = true;
                SecondActionTouchableView.DefaultColor = SecondActionTouchableView.HighlightColor = imageActionsPopup.SecondActionBackgroundColor.ToColor();
            }
        }
    }
}
