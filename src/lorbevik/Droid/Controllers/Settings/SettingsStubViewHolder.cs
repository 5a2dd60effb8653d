using Android.Views;
using AndroidX.RecyclerView.Widget;
using core.Controllers.Settings;

namespace lorbevik.Droid.Controllers.Settings
{
    using View = Android.Views.View;
    /// <summary>
    /// Sub view for the settings view. Stub
    /// </summary>
    internal class SettingsStubViewHolder: RecyclerView.ViewHolder
    {
        /// <summary>
        /// A placeholder holder that binds no data.
        /// </summary>
        public SettingsStubViewHolder(View pView) : base(pView)
        {
        }
    }
}
