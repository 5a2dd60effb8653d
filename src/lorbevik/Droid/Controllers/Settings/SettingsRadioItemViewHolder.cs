/*
 * Binds a single-choice settings row: a title plus a radio icon that shows whether the
 * SettingsRadioItem is checked. The icon reflects IsChecked only as read during SetData. The
 * holder keeps no reference to the item, so a change of selection appears once the row is bound
 * again. The Enabled flag gates the OnClick callback and the cell's interaction flags, and the
 * item's section position sets the corners and the separator.
 */
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using core.Controllers.Settings;
using core.Enums.Utils;
using core.Utils;
using lorbevik.Droid.UIElements;
using lorbevik.Droid.Utils;

namespace lorbevik.Droid.Controllers.Settings
{
    using View = Android.Views.View;
    /// <summary>
    /// Sub view for the settings view. Radio item
    /// </summary>
    internal class SettingsRadioItemViewHolder: RecyclerView.ViewHolder
    {
        #region - Variables -

        protected UITouchableView TouchableView { get; private set; }
        protected TextView TitleTextView { get; private set; }
        protected ImageView ImageView { get; private set; }
        protected View Separator { get; private set; }

        #endregion

        public SettingsRadioItemViewHolder(View pView) : base(pView)
        {
            TouchableView = pView.FindViewById<UITouchableView>(Resource.Id.item_settings_navigation_item_cell_layout);
            TitleTextView = pView.FindViewById<TextView>(Resource.Id.item_settings_title_label);
            ImageView = pView.FindViewById<ImageView>(Resource.Id.item_settings_navigation_item_arrow_image_view);
            Separator = pView.FindViewById(Resource.Id.item_settings_separator);
        }

        public void SetData(SettingsRadioItem pElement)
        {
            // Set data
            TouchableView.Callback = pElement.Enabled ? pElement.OnClick : null;
            // A disabled option still shows its checked or unchecked icon, but it gets a null
            // callback and a cell that is neither clickable nor enabled.
            TouchableView.Clickable = TouchableView.UserInteractionEnabled = TouchableView.Enabled = pElement.Enabled;
            TouchableView.DefaultColor = core.PCL.theme.CellViewBackgroundPrimary.ToColor();
            // The pressed colour is the background through Darker(5), so taps on enabled rows show
            // a change of shade.
            TouchableView.HighlightColor = core.PCL.theme.CellViewBackgroundPrimary.ToColor().Darker(5);
            TouchableView.Radius = 15.ToDP();
            TouchableView.TopRoundedCorners = pElement.IsTopSection;
            TouchableView.BottomRoundedCorners = pElement.IsBottomSection;
            TitleTextView.Text = pElement.Title;

            // Theme
            TitleTextView.SetTextColor(core.PCL.theme.CellViewTitleTextPrimary.ToColor());

            // Radio
            if (pElement.IsChecked)
            {
                // Both radio drawables take the same theme icon tint, so checked and unchecked
                // differ only by image, not by colour.
                ImageView.SetImageDrawable(EImage.Icon_Radio_Checked_Black.GetDrawable(PCL.CurrentActivity, core.PCL.theme.CellViewIconPrimary.ToColor()));
            }
            else
            {
                ImageView.SetImageDrawable(EImage.Icon_Radio_Unchecked_Black.GetDrawable(PCL.CurrentActivity, core.PCL.theme.CellViewIconPrimary.ToColor()));
            }

            // Theme
            Separator.SetBackgroundColor(core.PCL.theme.CellViewSeparatorBackgroundPrimary.ToColor());
            // The last row of a section drops its separator. When both top and bottom are set, all
            // four corners are rounded.
            Separator.Visibility = pElement.IsBottomSection ? ViewStates.Gone : ViewStates.Visible;
        }
    }
}
