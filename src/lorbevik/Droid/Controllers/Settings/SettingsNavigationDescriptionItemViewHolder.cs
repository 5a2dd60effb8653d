/*
 * Binds a settings row that leads elsewhere. The row shows a title, a description and a fixed
 * right-arrow icon tinted with the theme's icon colour. The SettingsNavigationDescriptionItem
 * supplies the texts, the Enabled flag and the OnClick callback, and its section position sets the
 * rounded corners and the separator's visibility. SetData rewrites every bound property on each
 * call, so a row recycled by the list carries nothing over from the item shown before.
 */
using Android.Graphics;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using core.Controllers.Settings;
using core.Enums.Utils;
using lorbevik.Droid.UIElements;
using lorbevik.Droid.Utils;

namespace lorbevik.Droid.Controllers.Settings
{
    using View = Android.Views.View;
    /// <summary>
    /// Sub view for the settings view. Nav item
    /// </summary>
    internal class SettingsNavigationDescriptionItemViewHolder: RecyclerView.ViewHolder
    {
        #region - Variables -

        protected UITouchableView TouchableView { get; private set; }
        protected TextView TitleTextView { get; private set; }
        protected ImageView ImageView { get; private set; }
        protected View Separator { get; private set; }
        protected TextView DescriptionTextView { get; private set; }

        #endregion

        public SettingsNavigationDescriptionItemViewHolder(View pView) : base(pView)
        {
            TouchableView = pView.FindViewById<UITouchableView>(Resource.Id.item_settings_navigation_item_cell_layout);
            TitleTextView = pView.FindViewById<TextView>(Resource.Id.item_settings_title_label);
            ImageView = pView.FindViewById<ImageView>(Resource.Id.item_settings_navigation_item_arrow_image_view);
            Separator = pView.FindViewById(Resource.Id.item_settings_separator);
            DescriptionTextView = pView.FindViewById<TextView>(Resource.Id.item_settings_button_item_description_text_view);
        }

        public void SetData(SettingsNavigationDescriptionItem pElement)
        {
            // Set data
            TouchableView.Callback = pElement.Enabled ? pElement.OnClick : null;
            // When Enabled is false, the callback is null and the cell is neither clickable nor
            // enabled, so the row still shows its arrow but reacts to no tap.
            TouchableView.Clickable = TouchableView.UserInteractionEnabled = TouchableView.Enabled = pElement.Enabled;
            TouchableView.DefaultColor = core.PCL.theme.CellViewBackgroundPrimary.ToColor();
            // The highlight is the background passed through Darker(5), which gives enabled rows
            // visible press feedback.
            TouchableView.HighlightColor = core.PCL.theme.CellViewBackgroundPrimary.ToColor().Darker(5);
            TouchableView.Radius = 15.ToDP();
            TouchableView.TopRoundedCorners = pElement.IsTopSection;
            TouchableView.BottomRoundedCorners = pElement.IsBottomSection;
            // The arrow icon is the same for every item, and only its tint follows the theme. The
            // tint is read on each bind, so a theme change shows once the rows are rebound.
            ImageView.SetImageDrawable(EImage.Icon_Arrow_Right_Black.GetDrawable(PCL.CurrentActivity, core.PCL.theme.CellViewIconPrimary.ToColor()));
            TitleTextView.Text = pElement.Title;
            DescriptionTextView.Text = pElement.Description;

            // Theme
            TitleTextView.SetTextColor(core.PCL.theme.CellViewTitleTextPrimary.ToColor());
            DescriptionTextView.SetTextColor(core.PCL.theme.CellViewDescriptionTextPrimary.ToColor());
            Separator.SetBackgroundColor(core.PCL.theme.CellViewSeparatorBackgroundPrimary.ToColor());
            // The separator is hidden for the section's last row. An item flagged as both top and
            // bottom also gets all four corners rounded.
            Separator.Visibility = pElement.IsBottomSection ? ViewStates.Gone: ViewStates.Visible;
        }
    }
}
