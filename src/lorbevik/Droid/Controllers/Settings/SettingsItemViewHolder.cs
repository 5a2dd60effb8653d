/*
 * Holds the title text view and the separator of a plain settings row, found once by id when the
 * holder is created. Unlike the other settings rows, it looks up the title under
 * item_settings_title rather than item_settings_title_label.
 */
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using core.Controllers.Settings;
using lorbevik.Droid.Activities;
using lorbevik.Droid.UIElements;

namespace lorbevik.Droid.Controllers.Settings
{
    using View = Android.Views.View;
    /// <summary>
    /// Sub view for the settings view. Empty item
    /// </summary>
    internal class SettingsItemViewHolder: RecyclerView.ViewHolder
    {
        #region - Variables -

        protected TextView Title { get; private set; }
        protected View Separator { get; private set; }

        #endregion

        public SettingsItemViewHolder(View pView) : base(pView)
        {
            Title = pView.FindViewById<TextView>(Resource.Id.item_settings_title);
            Separator = pView.FindViewById(Resource.Id.item_settings_separator);
        }

        public void SetData(SettingsItem pElement)
        {
        }
    }
}
