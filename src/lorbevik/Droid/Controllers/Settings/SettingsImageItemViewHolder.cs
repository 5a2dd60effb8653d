/*
 * Binds a settings row with a title and an icon chosen by the SettingsImageItem's EImage, tinted
 * with the theme's icon colour. As in the other tappable rows, the item's Enabled flag gates both
 * the callback and the cell's interaction flags. The item's position in its section decides which
 * corners are rounded and whether the separator shows.
 */
using Android.Graphics;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using core.Controllers.Settings;
using lorbevik.Droid.Activities;
using lorbevik.Droid.UIElements;
using lorbevik.Droid.Utils;

namespace lorbevik.Droid.Controllers.Settings
{
    using View = Android.Views.View;
    /// <summary>
    /// Sub view for the settings view. Image item
    /// </summary>
    internal class SettingsImageItemViewHolder: RecyclerView.ViewHolder
    {
        #region - Variables -

        protected UITouchableView TouchableView { get; private set; }
        protected TextView TitleTextView { get; private set; }
        protected ImageView ImageView { get; private set; }
        protected View Separator { get; private set; }

        #endregion

        public SettingsImageItemViewHolder(View pView) : base(pView)
        {
            TouchableView = pView.FindViewById<UITouchableView>(Resource.Id.item_settings_navigation_item_cell_layout);
            TitleTextView = pView.FindViewById<TextView>(Resource.Id.item_settings_title_label);
            ImageView = pView.FindViewById<ImageView>(Resource.Id.item_settings_navigation_item_arrow_image_view);
            Separator = pView.FindViewById(Resource.Id.item_settings_separator);
        }

        public void SetData(SettingsImageItem pElement)
        {
            // Set data
            TouchableView.Callback = pElement.Enabled ? pElement.OnClick : null;
            TouchableView.Clickable = TouchableView.UserInteractionEnabled = TouchableView.Enabled = pElement.Enabled;
            TouchableView.DefaultColor = core.PCL.theme.CellViewBackgroundPrimary.ToColor();
            TouchableView.HighlightColor = core.PCL.theme.CellViewBackgroundPrimary.ToColor().Darker(5);
            TouchableView.Radius = 15.ToDP();
            TouchableView.TopRoundedCorners = pElement.IsTopSection;
            TouchableView.BottomRoundedCorners = pElement.IsBottomSection;
            TitleTextView.Text = pElement.Title;
            // The drawable is fetched through PCL.CurrentActivity with the theme icon colour
            // passed in. It is replaced on every bind, so a recycled row never keeps the previous
            // item's icon.
            ImageView.SetImageDrawable(pElement.EImage.GetDrawable(PCL.CurrentActivity, core.PCL.theme.CellViewIconPrimary.ToColor()));

            // Theme
            TitleTextView.SetTextColor(core.PCL.theme.CellViewTitleTextPrimary.ToColor());
            Separator.SetBackgroundColor(core.PCL.theme.CellViewSeparatorBackgroundPrimary.ToColor());
            // The separator uses Gone, not Invisible, so under a section's last row it also takes
            // no layout space.
            Separator.Visibility = pElement.IsBottomSection ? ViewStates.Gone : ViewStates.Visible;
        }
    }
}
