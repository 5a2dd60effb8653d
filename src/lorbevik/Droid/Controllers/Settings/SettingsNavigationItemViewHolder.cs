/*
 * Binds a title-only navigation row in the settings list, with a fixed right-arrow icon tinted in
 * the theme's icon colour. The SettingsNavigationItem's Enabled flag gates both its OnClick
 * callback and the cell's interaction flags. Its top and bottom section flags choose which corners
 * are rounded and whether a separator is drawn under it.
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
    internal class SettingsNavigationItemViewHolder: RecyclerView.ViewHolder
    {
        #region - Variables -

        protected UITouchableView TouchableView { get; private set; }
        protected TextView TitleTextView { get; private set; }
        protected ImageView ImageView { get; private set; }
        protected View Separator { get; private set; }

        #endregion

        public SettingsNavigationItemViewHolder(View pView) : base(pView)
        {
            TouchableView = pView.FindViewById<UITouchableView>(Resource.Id.item_settings_navigation_item_cell_layout);
            TitleTextView = pView.FindViewById<TextView>(Resource.Id.item_settings_title_label);
            ImageView = pView.FindViewById<ImageView>(Resource.Id.item_settings_navigation_item_arrow_image_view);
            Separator = pView.FindViewById(Resource.Id.item_settings_separator);
        }

        public void SetData(SettingsNavigationItem pElement)
        {
            // Set data
            TouchableView.Callback = pElement.Enabled ? pElement.OnClick : null;
            // The chain assigns from right to left: Enabled first, then UserInteractionEnabled,
            // then Clickable, all with the same item value.
            TouchableView.Clickable = TouchableView.UserInteractionEnabled = TouchableView.Enabled = pElement.Enabled;
            TouchableView.DefaultColor = core.PCL.theme.CellViewBackgroundPrimary.ToColor();
            TouchableView.HighlightColor = core.PCL.theme.CellViewBackgroundPrimary.ToColor().Darker(5);
            TouchableView.Radius = 15.ToDP();
            TouchableView.TopRoundedCorners = pElement.IsTopSection;
            TouchableView.BottomRoundedCorners = pElement.IsBottomSection;
            // The icon is rebuilt on each bind from PCL.CurrentActivity with the current icon
            // colour, so a recycled row picks up theme changes once it is rebound.
            ImageView.SetImageDrawable(EImage.Icon_Arrow_Right_Black.GetDrawable(PCL.CurrentActivity, core.PCL.theme.CellViewIconPrimary.ToColor()));
            TitleTextView.Text = pElement.Title;

            // Theme
            TitleTextView.SetTextColor(core.PCL.theme.CellViewTitleTextPrimary.ToColor());
            Separator.SetBackgroundColor(core.PCL.theme.CellViewSeparatorBackgroundPrimary.ToColor());
            // In a one-item section both flags hold, so all four corners are rounded and the
            // separator is Gone.
            Separator.Visibility = pElement.IsBottomSection ? ViewStates.Gone : ViewStates.Visible;
        }
    }
}
