/*
 * Android settings controller that gives its base class a tablet or phone settings view, chosen by
 * device type at construction.
 */
using Android.Runtime;

using core.Interfaces.Controllers;
using static core.PCL;

namespace lorbevik.Droid.Controllers.Settings
{
    [global::Android.Runtime.Preserve(AllMembers = true)]
    internal sealed class SettingsController : core.Controllers.Settings.SettingsController
    {
        public SettingsController() : base(BuildView()) { }

        private static IView BuildView()
        {
            if (device.IsTablet) return new SettingsView_T();
            return new SettingsView_P();
        }
    }
}
