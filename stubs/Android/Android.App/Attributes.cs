// Stand-in for Android.App.ActivityAttribute and IntentFilterAttribute (Xamarin.Android manifest attributes); read by the host.
using System;
using Android.Content.PM;
using Android.Views;

namespace Android.App
{
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
    public sealed partial class ActivityAttribute : Attribute
    {
        public ConfigChanges ConfigurationChanges { get; set; }
        public bool ExcludeFromRecents { get; set; }
        public bool Exported { get; set; }
        public string Label { get; set; }
        public LaunchMode LaunchMode { get; set; }
        public bool MainLauncher { get; set; }
        public bool NoHistory { get; set; }
        public ScreenOrientation ScreenOrientation { get; set; }
        public string Theme { get; set; }
        public SoftInput WindowSoftInputMode { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = false)]
    public sealed partial class IntentFilterAttribute : Attribute
    {
        public IntentFilterAttribute(string[] actions)
        {
            Actions = actions;
        }

        public string[] Actions { get; }
        public bool AutoVerify { get; set; }
        public string[] Categories { get; set; }
        public string[] DataHosts { get; set; }
        public string[] DataPathPrefixes { get; set; }
        public string DataScheme { get; set; }
        public string[] DataSchemes { get; set; }
    }
}
