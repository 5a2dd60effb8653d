/*
 * Shows a popup with an image, a title, a description and one button. It inflates the same layout
 * as UIActionPopup and also looks up an image view in it. When the data is an IImageActionPopup,
 * InflateView fills the texts and the upper-cased label and wires the button to dismiss the popup
 * before running its callback. InflateViewTheme then colours everything and sets the tinted image.
 * Both hooks run from the base constructor, and for any other data type both skip their work.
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
    internal class UIImageActionPopup : UIPopup
    {
        protected LinearLayout ContainerView { get; private set; }

        /// <summary>
        /// This stays null unless the shared uiactionpopup layout contains Resource.Id.image, and
        /// InflateViewTheme dereferences it.
        /// </summary>
        protected ImageView ImageView { get; private set; }
        protected TextView TitleTextView { get; private set; }
        protected TextView DescriptionTextView { get; private set; }
        
        protected UITouchableView FirstActionTouchableView { get; private set; }
        protected TextView FirstActionTitleTextView { get; private set; }

        /// <summary>
        /// This is the same resource as UIActionPopup, read by the base Build call.
        /// </summary>
        protected override Int32 Layout { get => Resource.Layout.uiactionpopup; }

        public UIImageActionPopup(Context pContext, core.Interfaces.Popups.IPopup pPopup) : base(pContext, pPopup)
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

            // The as-cast yields null for other popup types, which skips all text and button
            // setup.
            IImageActionPopup? actionPopup = popup as IImageActionPopup;
            if (actionPopup != null)
            {
                TitleTextView.Text = actionPopup.Title;
                DescriptionTextView.Text = actionPopup.Description;
                
                // ToUpper follows the current culture, and a null label throws.
                FirstActionTitleTextView.Text = actionPopup.FirstAction.ToUpper();
                FirstActionTouchableView.UserInteractionEnabled = true;
                // The popup closes first, and then the callback runs if it is set.
                FirstActionTouchableView.Callback = () =>
                {
                    this.Dismiss();
                    actionPopup.FirstActionCallback?.Invoke();
                };
            }
        }

        public override void InflateViewTheme()
        {
            IImageActionPopup? actionPopup = popup as IImageActionPopup;
            if (actionPopup != null)
            {
                var backgroundDrawable = new GradientDrawable();

                backgroundDrawable.SetCornerRadius(16.ToDP());
                ContainerView.Background = backgroundDrawable;
                // A single empty state set applies BackgroundColor as the tint in every view
                // state.
                ContainerView.BackgroundTintList = new ColorStateList(new int[][] { new int[] { } }, new int[] { actionPopup.BackgroundColor.ToColor() });
                
                TitleTextView.SetTextColor(actionPopup.TitleColor.ToColor());
                
                // The drawable comes from Image with ImageColor applied, and the view is made
                // visible once it has that drawable.
                ImageView.SetImageDrawable(actionPopup.Image.GetDrawable(this.Context, actionPopup.ImageColor.ToColor()));
                ImageView.Visibility = Android.Views.ViewStates.Visible;

                DescriptionTextView.SetTextColor(actionPopup.DescriptionColor.ToColor());

                FirstActionTitleTextView.SetTextColor(actionPopup.FirstActionTextColor.ToColor());
                FirstActionTouchableView.Radius = 16.ToDP();
                // Both bottom corners are rounded, since there is no second button beside this
                // one.
                FirstActionTouchableView.BottomRoundedCorners = true;
                // The same colour is used for default and highlight, so pressing does not change
                // the button's colour.
                FirstActionTouchableView.DefaultColor = FirstActionTouchableView.HighlightColor = actionPopup.FirstActionBackgroundColor.ToColor();
            }
        }
    }
}
