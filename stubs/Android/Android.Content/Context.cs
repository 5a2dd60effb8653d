// Stand-in for Android.Content.Context (Xamarin.Android binding): services, storage and resources of the stand-in device.
using System;
using System.Collections.Generic;
using System.IO;
using Android.Content.PM;
using Android.Content.Res;
using Android.Util;

namespace Android.Content
{
    public abstract partial class Context : Java.Lang.Object
    {
        public const string ConnectivityService = "connectivity";
        public const string InputMethodService = "input_method";
        public const string LocationService = "location";
        public const string WindowService = "window";

        static readonly Dictionary<string, SharedPreferences> sPreferences = new Dictionary<string, SharedPreferences>();

        public virtual Resources Resources => Resources.Device;

        public virtual Context ApplicationContext => Android.App.Application.Context;

        public virtual string PackageName => StandIn.Device.PackageName;

        public virtual PackageManager PackageManager => new StandInPackageManager();

        public virtual AssetManager Assets => new AssetManager();

        public virtual Java.IO.File FilesDir => Directory("files");

        /// <summary>A folder of the app's storage (under StandIn.Device.DataDir), created if needed.</summary>
        static Java.IO.File Directory(string pName)
        {
            string vPath = Path.Combine(StandIn.Device.DataDir, pName);
            System.IO.Directory.CreateDirectory(vPath);
            return new Java.IO.File(vPath);
        }

        /// <summary>Preferences kept in a JSON file under the data folder; one instance per name.</summary>
        public virtual ISharedPreferences GetSharedPreferences(string name, FileCreationMode mode)
        {
            lock (sPreferences)
            {
                if (!sPreferences.TryGetValue(name, out SharedPreferences vPreferences))
                {
                    sPreferences[name] = vPreferences = new SharedPreferences(Path.Combine(StandIn.Device.DataDir, "shared_prefs", name + ".json"));
                }
                return vPreferences;
            }
        }

        public virtual Java.Lang.Object GetSystemService(string name)
        {
            switch (name)
            {
                case ConnectivityService: return new Android.Net.ConnectivityManager();
                case LocationService: return new Android.Locations.LocationManager();
                case WindowService: return new WindowManager();
                case InputMethodService: return new Android.Views.InputMethods.InputMethodManager();
                default: return null;
            }
        }

        /// <summary>The window service: the phone's display.</summary>
        sealed class WindowManager : Java.Lang.Object, Android.Views.IWindowManager
        {
            public Android.Views.Display DefaultDisplay { get; } = new Android.Views.Display();
        }

        public TypedArray ObtainStyledAttributes(IAttributeSet set, int[] attrs) => new TypedArray();

        /// <summary>
        /// Explicit intents start the activity (after the current UI message); implicit ones are printed, or throw
        /// ActivityNotFoundException when no app takes their scheme or type (StandIn.Device.NoApp).
        /// </summary>
        public virtual void StartActivity(Intent intent)
        {
            if (intent.mClass != null)
            {
                StandIn.UiThread.Post(() => StandIn.Device.Launch(intent.mClass, intent));
            }
            else if (StandIn.Device.NoApp.Contains("all") || StandIn.Device.NoApp.Contains(intent.Data?.Scheme ?? "") || StandIn.Device.NoApp.Contains(intent.Type ?? ""))
            {
                StandIn.Device.Print("intent (no app): " + intent);
                throw new ActivityNotFoundException("No Activity found to handle " + intent);
            }
            else
            {
                StandIn.Device.Print("intent: " + intent);
            }
        }
    }

    /// <summary>No installed app takes the intent.</summary>
    public partial class ActivityNotFoundException : Exception
    {
        public ActivityNotFoundException(string message) : base(message) { }
    }
}
