/*
 * Holds the image view of a settings description-image row. The view is found once by id when the
 * holder is created, and the list reuses the holder for later rows.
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
    /// Sub view for the settings view. Description image item
    /// </summary>
    internal class SettingsDescriptionImageItemViewHolder: RecyclerView.ViewHolder
    {
        #region - Variables -

        protected ImageView Image { get; private set; }

        #endregion

        public SettingsDescriptionImageItemViewHolder(View pView) : base(pView)
        {
            Image = pView.FindViewById<ImageView>(Resource.Id.item_settings_description_image_item_image_view);
        }

        public void SetData(SettingsDescriptionImageItem pElement)
        {
        }
    }
}
