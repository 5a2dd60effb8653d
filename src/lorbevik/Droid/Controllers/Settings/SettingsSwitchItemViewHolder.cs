/*
 * Binds a settings row with a title and an on/off switch, and passes user toggles back to the
 * bound SettingsSwitchItem. SetData stores the item in a field, sets the switch from IsSwitched
 * and tints the thumb. OnSwitchChanged then recolours the thumb on each toggle and calls the
 * stored item's OnSwitchChanged with the new state. The row cell itself is always inert, so the
 * switch is the only control on the row that reacts.
 */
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
    /// Sub view for the settings view. Switch item
    /// </summary>
    internal class SettingsSwitchItemViewHolder: RecyclerView.ViewHolder
    {
        #region - Variables -

        protected UITouchableView TouchableView { get; private set; }
        protected TextView TitleTextView { get; private set; }
        protected Switch Switch { get; private set; }
        protected View Separator { get; private set; }

        /// <summary>
        /// This is the item from the last SetData call, and OnSwitchChanged reports to it. After a
        /// rebind, toggles go to the new item, not the one shown before.
        /// </summary>
        private SettingsSwitchItem element;

        #endregion

        public SettingsSwitchItemViewHolder(View pView) : base(pView)
        {
            TouchableView = pView.FindViewById<UITouchableView>(Resource.Id.item_settings_navigation_item_cell_layout);
            TitleTextView = pView.FindViewById<TextView>(Resource.Id.item_settings_title_label);
            Separator = pView.FindViewById(Resource.Id.item_settings_separator);
            Switch = pView.FindViewById<Switch>(Resource.Id.item_settings_switch_item_switch);
        }

        public void SetData(SettingsSwitchItem pElement)
        {
            // State properties
            element = pElement;

            // Set data
            TouchableView.Callback = pElement.Enabled ? pElement.OnClick : null;
            // The cell is forced off whatever Enabled says. Its highlight also matches its default
            // colour, so a tap on the row body shows no press state.
            TouchableView.Clickable = TouchableView.UserInteractionEnabled = TouchableView.Enabled = false;
            TouchableView.DefaultColor = core.PCL.theme.CellViewBackgroundPrimary.ToColor();
            TouchableView.HighlightColor = core.PCL.theme.CellViewBackgroundPrimary.ToColor();
            TouchableView.Radius = 15.ToDP();
            TouchableView.TopRoundedCorners = pElement.IsTopSection;
            TouchableView.BottomRoundedCorners = pElement.IsBottomSection;
            TitleTextView.Text = pElement.Title;

            // Theme
            TitleTextView.SetTextColor(core.PCL.theme.CellViewTitleTextPrimary.ToColor());
            Separator.SetBackgroundColor(core.PCL.theme.CellViewSeparatorBackgroundPrimary.ToColor());
            Separator.Visibility = pElement.IsBottomSection ? ViewStates.Gone : ViewStates.Visible;

            // Switch
            // The handler is off while the bound state is set, so a rebind reports no change;
            // removing it before adding it keeps exactly one subscription, however often the
            // holder is rebound.
            Switch.CheckedChange -= OnSwitchChanged;
            Switch.Checked = pElement.IsSwitched;
            Switch.CheckedChange += OnSwitchChanged;

            // Theme
            if (Switch.Checked)
            {
                Switch.ThumbDrawable.SetColorFilter(core.PCL.theme.CellViewSwitchPrimary.ToColor(), Android.Graphics.PorterDuff.Mode.SrcAtop);
            }
            else
            {
                Switch.ThumbDrawable.ClearColorFilter();
            }
        }

        private void OnSwitchChanged(object pSender, CompoundButton.CheckedChangeEventArgs pArgs)
        {
            // The thumb is recoloured here because a user toggle does not run SetData again.
            if (pSender is Switch)
            {
                // Theme
                if (pArgs.IsChecked)
                {
                    Switch.ThumbDrawable.SetColorFilter(core.PCL.theme.CellViewSwitchPrimary.ToColor(), Android.Graphics.PorterDuff.Mode.SrcAtop);
                }
                else
                {
                    Switch.ThumbDrawable.ClearColorFilter();
                }

                // If the item's OnSwitchChanged is null it is skipped, and only the thumb is
                // recoloured. A toggle from off to on passes true.
                element.OnSwitchChanged?.Invoke(pArgs.IsChecked);
            }
        }
    }
}
