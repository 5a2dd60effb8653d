/*
 * Binds a section heading row in the settings list, showing the SettingsSection title in capitals.
 * The heading cell can itself be tapped when the section is enabled. It gets the same background,
 * corner and highlight treatment as the item rows, but it has no separator.
 */
using System;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using core.Controllers.Settings;
using core.Utils;
using lorbevik.Droid.UIElements;
using lorbevik.Droid.Utils;

namespace lorbevik.Droid.Controllers.Settings
{
    using View = Android.Views.View;
    /// <summary>
    /// Subview for the settings view. Section
    /// </summary>
    internal class SettingsSectionViewHolder: RecyclerView.ViewHolder
    {
        #region - Variables -

        protected UITouchableView TouchableView { get; private set; }
        protected TextView TitleTextView { get; private set; }

        #endregion

        public SettingsSectionViewHolder(View pView) : base(pView)
        {
            TouchableView = pView.FindViewById<UITouchableView>(Resource.Id.item_settings_navigation_item_cell_layout);
            TitleTextView = pView.FindViewById<TextView>(Resource.Id.item_settings_title_label);
        }

        public void SetData(SettingsSection pElement)
        {
            // Set data
            TitleTextView.Text = pElement.Title.ToUpper();
            TitleTextView.SetTextColor(core.PCL.theme.CellViewTitleTextPrimary.ToColor());

            TouchableView.Callback = pElement.Enabled ? pElement.OnClick : null;
            // When Enabled is false, the callback is null and the cell is neither clickable nor
            // enabled.
            TouchableView.Clickable = TouchableView.UserInteractionEnabled = TouchableView.Enabled = pElement.Enabled;
            TouchableView.DefaultColor = core.PCL.theme.CellViewBackgroundPrimary.ToColor();
            TouchableView.HighlightColor = core.PCL.theme.CellViewBackgroundPrimary.ToColor().Darker(5);
            TouchableView.Radius = 15.ToDP();
            TouchableView.TopRoundedCorners = pElement.IsTopSection;
            TouchableView.BottomRoundedCorners = pElement.IsBottomSection;
        }
    }
}
