/*
 * Phone settings view that supplies only the phone layout.
 */
using Android.Runtime;

namespace lorbevik.Droid.Controllers.Settings
{
    [global::Android.Runtime.Preserve(AllMembers = true)]
    internal sealed class SettingsView_P : SettingsView
    {
        protected override int Layout => Resource.Layout.view_settings_p;
    }
}
