/*
 * Binds a settings row that shows a title and a description, and it can be tapped when its
 * SettingsDescriptionItem is enabled. SetData sets every cell property on each call, so a recycled
 * holder never keeps an earlier item's callback, colours, corners or texts. The row's shape
 * follows its place in its section: corners are rounded at the section's top and bottom, and the
 * last row has no separator.
 */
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
    /// Sub view for the settings view. Description item
    /// </summary>
    internal class SettingsDescriptionItemViewHolder: RecyclerView.ViewHolder
    {
        #region - Variables -

        protected UITouchableView TouchableView { get; private set; }
        protected TextView TitleTextView { get; private set; }
        protected View Separator { get; private set; }
        protected TextView DescriptionTextView { get; private set; }

        #endregion

        public SettingsDescriptionItemViewHolder(View pView) : base(pView)
        {
            TouchableView = pView.FindViewById<UITouchableView>(Resource.Id.item_settings_navigation_item_cell_layout);
            TitleTextView = pView.FindViewById<TextView>(Resource.Id.item_settings_title_label);
            Separator = pView.FindViewById(Resource.Id.item_settings_separator);
            DescriptionTextView = pView.FindViewById<TextView>(Resource.Id.item_settings_button_item_description_text_view);
        }

        public void SetData(SettingsDescriptionItem pElement)
        {
            // Set data
            TouchableView.Callback = pElement.Enabled ? pElement.OnClick : null;
            // One flag drives the callback and all three interaction properties, so a disabled
            // item ignores touches and also holds no handler.
            TouchableView.Clickable = TouchableView.UserInteractionEnabled = TouchableView.Enabled = pElement.Enabled;
            TouchableView.DefaultColor = core.PCL.theme.CellViewBackgroundPrimary.ToColor();
            // The pressed colour comes from the background through Darker(5), so a tap shows a
            // change of shade. The button and switch holders use the plain background here
            // instead.
            TouchableView.HighlightColor = core.PCL.theme.CellViewBackgroundPrimary.ToColor().Darker(5);
            TouchableView.Radius = 15.ToDP();
            TouchableView.TopRoundedCorners = pElement.IsTopSection;
            // An item that is both top and bottom of its section, as in a one-item section, gets
            // all four corners rounded.
            TouchableView.BottomRoundedCorners = pElement.IsBottomSection;
            TitleTextView.Text = pElement.Title;
            DescriptionTextView.Text = pElement.Description;

            // Theme
            TitleTextView.SetTextColor(core.PCL.theme.CellViewTitleTextPrimary.ToColor());
            DescriptionTextView.SetTextColor(core.PCL.theme.CellViewDescriptionTextPrimary.ToColor());
            Separator.SetBackgroundColor(core.PCL.theme.CellViewSeparatorBackgroundPrimary.ToColor());
            Separator.Visibility = pElement.IsBottomSection ? ViewStates.Gone : ViewStates.Visible;
        }
    }
}
