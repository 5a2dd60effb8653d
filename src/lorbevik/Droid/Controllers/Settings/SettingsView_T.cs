/*
 * Tablet settings view that supplies only the tablet layout.
 */
using Android.Runtime;

namespace lorbevik.Droid.Controllers.Settings
{
    [global::Android.Runtime.Preserve(AllMembers = true)]
    internal class SettingsView_T : SettingsView
    {
        protected override int Layout => Resource.Layout.view_settings_t;
    }
}
