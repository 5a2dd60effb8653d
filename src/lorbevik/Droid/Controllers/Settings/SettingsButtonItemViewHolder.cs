/*
 * Binds one settings row that shows a title, a description and a separate action button, taking
 * its texts, flags and callbacks from a SettingsButtonItem. The constructor looks up the child
 * views once from the inflated row. SetData then rewrites every bound property on each call, so a
 * recycled holder shows only the latest item's state. The row cell itself is always made inert,
 * and the item's Enabled flag decides whether the button is shown and wired to OnButtonClick.
 */
using System;
using Android.Graphics;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using core.Controllers.Settings;
using lorbevik.Droid.UIElements;
using lorbevik.Droid.Utils;

namespace lorbevik.Droid.Controllers.Settings
{
    using View = Android.Views.View;
    /// <summary>
    /// Sub view for the settings view. Button item
    /// </summary>
    internal class SettingsButtonItemViewHolder: RecyclerView.ViewHolder
    {
        #region - Variables -

        protected UITouchableView TouchableView { get; private set; }
        protected TextView TitleTextView { get; private set; }
        protected TextView DescriptionTextView { get; private set; }
        protected ImageView ImageView { get; private set; }
        protected View Separator { get; private set; }
        protected UITouchableView ButtonTouchableView { get; private set; }
        protected TextView ButtonTextView { get; private set; }

        #endregion

        /// <summary>
        /// Each lookup needs the inflated layout to contain that id, because FindViewById returns
        /// null for an id it cannot find.
        /// </summary>
        public SettingsButtonItemViewHolder(View pView) : base(pView)
        {
            TouchableView = pView.FindViewById<UITouchableView>(Resource.Id.item_settings_navigation_item_cell_layout);
            TitleTextView = pView.FindViewById<TextView>(Resource.Id.item_settings_title_label);
            DescriptionTextView = pView.FindViewById<TextView>(Resource.Id.item_settings_button_item_description_text_view);
            ImageView = pView.FindViewById<ImageView>(Resource.Id.item_settings_navigation_item_arrow_image_view);
            Separator = pView.FindViewById(Resource.Id.item_settings_separator);
            ButtonTouchableView = pView.FindViewById<UITouchableView>(Resource.Id.item_settings_button_item_button_touchable_view);
            ButtonTextView = pView.FindViewById<TextView>(Resource.Id.item_settings_button_item_button_text_view);
        }

        public void SetData(SettingsButtonItem pElement)
        {
            // Set data
            TouchableView.Callback = pElement.Enabled ? pElement.OnClick : null;
            // The cell is switched off whatever Enabled says, so on this row the button is the
            // part that reacts when the item is enabled.
            TouchableView.Clickable = TouchableView.UserInteractionEnabled = TouchableView.Enabled = false;
            TouchableView.DefaultColor = core.PCL.theme.CellViewBackgroundPrimary.ToColor();
            // The highlight equals the default colour, so a press on the row body shows no colour
            // change.
            TouchableView.HighlightColor = core.PCL.theme.CellViewBackgroundPrimary.ToColor();
            TouchableView.Radius = 15.ToDP();
            // Corners round by section edge. An item that is both the top and the bottom of its
            // section, as in a one-item section, gets all four corners rounded.
            TouchableView.TopRoundedCorners = pElement.IsTopSection;
            TouchableView.BottomRoundedCorners = pElement.IsBottomSection;
            TitleTextView.Text = pElement.Title;
            DescriptionTextView.Text = pElement.Description;

            // Theme
            TitleTextView.SetTextColor(core.PCL.theme.CellViewTitleTextPrimary.ToColor());
            DescriptionTextView.SetTextColor(core.PCL.theme.CellViewDescriptionTextPrimary.ToColor());
            Separator.SetBackgroundColor(core.PCL.theme.CellViewSeparatorBackgroundPrimary.ToColor());
            // The last row of a section hides its separator with Gone, which also frees the
            // separator's layout space.
            Separator.Visibility = pElement.IsBottomSection ? ViewStates.Gone : ViewStates.Visible;

            // Button
            ButtonTouchableView.Radius = 5.ToDP();
            ButtonTouchableView.TopRoundedCorners = ButtonTouchableView.BottomRoundedCorners = true;
            ButtonTouchableView.UserInteractionEnabled = pElement.Enabled;
            // When Enabled is false the button is Gone and its callback is null, so a disabled
            // item shows no button and keeps no handler.
            ButtonTouchableView.Visibility = pElement.Enabled ? ViewStates.Visible : ViewStates.Gone;
            ButtonTouchableView.Clickable = ButtonTouchableView.UserInteractionEnabled = ButtonTouchableView.Enabled = pElement.Enabled;
            ButtonTouchableView.Callback = pElement.Enabled ? pElement.OnButtonClick : null;
            ButtonTouchableView.DefaultColor = core.PCL.theme.CellViewButtonPrimary.ToColor();
            ButtonTouchableView.HighlightColor = core.PCL.theme.CellViewButtonPressedPrimary.ToColor();
            // ButtonText must be non-null. It is uppercased with the current culture's rules
            // before display.
            ButtonTextView.Text = pElement.ButtonText.ToUpper();
            ButtonTextView.SetTextColor(Color.White);
        }
    }
}
