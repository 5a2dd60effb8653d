/*
 * Shows a popup with a title, a description and a single button. InflateView finds the views and,
 * when the data is an IActionPopup, sets the texts and the upper-cased label and wires the button
 * to close the popup before running its callback. InflateViewTheme colours the container, texts
 * and button from the same data. Both hooks run from the base constructor. This class is also
 * BuildPopup's fallback, so for data of another type both hooks skip their work.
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
    internal class UIActionPopup : UIPopup
    {
        /// <summary>
        /// This view and the ones below are assigned in InflateView during base construction.
        /// </summary>
        protected LinearLayout ContainerView { get; private set; }

        protected TextView TitleTextView { get; private set; }
        protected TextView DescriptionTextView { get; private set; }
        
        protected UITouchableView FirstActionTouchableView { get; private set; }
        protected TextView FirstActionTitleTextView { get; private set; }

        /// <summary>
        /// UIImageActionPopup inflates this same layout resource.
        /// </summary>
        protected override Int32 Layout { get => Resource.Layout.uiactionpopup; }

        public UIActionPopup(Context pContext, core.Interfaces.Popups.IPopup pPopup) : base(pContext, pPopup)
        {
            
        }

        public override void InflateView()
        {
            ContainerView = this.Content.FindViewById<LinearLayout>(Resource.Id.container);

            TitleTextView = this.Content.FindViewById<TextView>(Resource.Id.title);
            DescriptionTextView = this.Content.FindViewById<TextView>(Resource.Id.description);
            
            FirstActionTouchableView = this.Content.FindViewById<UITouchableView>(Resource.Id.firstaction);
            FirstActionTitleTextView = this.Content.FindViewById<TextView>(Resource.Id.firstactiontitle);

            // Other popup types, including those routed here as BuildPopup's fallback, give null
            // and leave the layout's own text.
            IActionPopup? actionPopup = popup as IActionPopup;
            if (actionPopup != null)
            {
                TitleTextView.Text = actionPopup.Title;
                DescriptionTextView.Text = actionPopup.Description;
                
                // The label is upper-cased using the current culture, and a null label throws.
                FirstActionTitleTextView.Text = actionPopup.FirstAction.ToUpper();
                FirstActionTouchableView.UserInteractionEnabled = true;
                // Dismissing happens before the callback, and a null callback is skipped.
                FirstActionTouchableView.Callback = () =>
                {
                    this.Dismiss();
                    actionPopup.FirstActionCallback?.Invoke();
                };
            }
        }

        public override void InflateViewTheme()
        {
            IActionPopup? actionPopup = popup as IActionPopup;
            if (actionPopup != null)
            {
                var backgroundDrawable = new GradientDrawable();

                backgroundDrawable.SetCornerRadius(16.ToDP());
                ContainerView.Background = backgroundDrawable;
                // The empty state set matches every state, so BackgroundColor colours the drawable
                // at all times.
                ContainerView.BackgroundTintList = new ColorStateList(new int[][] { new int[] { } }, new int[] { actionPopup.BackgroundColor.ToColor() });
                
                TitleTextView.SetTextColor(actionPopup.TitleColor.ToColor());
                
                DescriptionTextView.SetTextColor(actionPopup.DescriptionColor.ToColor());

                FirstActionTitleTextView.SetTextColor(actionPopup.FirstActionTextColor.ToColor());
                FirstActionTouchableView.Radius = 16.ToDP();
                // Both bottom corners are rounded because this is the only button.
                FirstActionTouchableView.BottomRoundedCorners = true;
                // Using one colour for default and highlight means a press shows no colour change.
                FirstActionTouchableView.DefaultColor = FirstActionTouchableView.HighlightColor = actionPopup.FirstActionBackgroundColor.ToColor();
            }
        }
    }
}
