// Stand-in for the device around the app: storage folders, network, permissions, location, the activity stack.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;

namespace StandIn
{
    /// <summary>
    /// The device's state, set by the host: where the app's data and assets are, what is granted, whether the
    /// network is up and where the device is. It also runs the activity stack (bottom..top).
    /// </summary>
    public static partial class Device
    {
        public static string DataDir;
        public static string AssetsDir;
        public static bool Online = true;
        public static HashSet<string> Granted = new HashSet<string>();
        public static (double Latitude, double Longitude)? Location;
        /// <summary>The GPS provider is on but has no fix yet: only the network provider knows Location.</summary>
        public static bool GpsWithoutFix;
        /// <summary>Link schemes (fb, https...) and content types (message/rfc822...) no installed app takes; "all" for none at all.</summary>
        public static HashSet<string> NoApp = new HashSet<string>();

        /// <summary>The installed package (the host reads them from the app's manifest).</summary>
        public static string PackageName;
        public static string VersionName;

        /// <summary>Raised when the host moves the device (LocationManager listeners).</summary>
        public static event Action LocationChanged;

        /// <summary>Live activities, bottom..top.</summary>
        public static List<Activity> Activities = new List<Activity>();
        public static Activity Top => Activities.Count > 0 ? Activities[Activities.Count - 1] : null;

        /// <summary>The permission request waiting for the user's answer, or null.</summary>
        public static (Activity Activity, int RequestCode, string[] Permissions)? PendingPermission;

        static readonly object sOut = new object();

        /// <summary>What the app hands outside (external intents, toasts): one line on the host's stdout.</summary>
        public static void Print(string pLine)
        {
            lock (sOut) { Console.Out.WriteLine(pLine); Console.Out.Flush(); }
        }

        /// <summary>Moves the device and tells the listeners.</summary>
        public static void SetLocation(double pLatitude, double pLongitude, bool pGpsWithoutFix = false)
        {
            Location = (pLatitude, pLongitude);
            GpsWithoutFix = pGpsWithoutFix;
            LocationChanged?.Invoke();
        }

        public static void AnswerPermission(string[] pPermissions, bool pGranted)
        {
            foreach (string p in pPermissions)
            {
                if (pGranted) Granted.Add(p); else Granted.Remove(p);
            }
            var vPending = PendingPermission;
            if (vPending == null || !vPending.Value.Permissions.Any(pPermissions.Contains)) return;
            PendingPermission = null;
            var vResults = vPending.Value.Permissions.Select(p => Granted.Contains(p) ? Android.Content.PM.Permission.Granted : Android.Content.PM.Permission.Denied).ToArray();
            vPending.Value.Activity.OnRequestPermissionsResult(vPending.Value.RequestCode, vPending.Value.Permissions, vResults);
        }

        /// <summary>The user leaves the permission request without answering: as Android, the results are empty and nothing is granted.</summary>
        public static void CancelPermission(string[] pPermissions)
        {
            var vPending = PendingPermission;
            if (vPending == null || !vPending.Value.Permissions.Any(pPermissions.Contains)) return;
            PendingPermission = null;
            vPending.Value.Activity.OnRequestPermissionsResult(vPending.Value.RequestCode, new string[0], new Android.Content.PM.Permission[0]);
        }

        /// <summary>
        /// Starts an activity of pActivity for pIntent (on the UI thread). An existing instance is reused with
        /// OnNewIntent when the intent says ClearTop/SingleTop or the activity's launch mode is single-*; the
        /// activities above it are finished.
        /// </summary>
        public static void Launch(Type pActivity, Intent pIntent)
        {
            pIntent.mClass = pActivity;
            var vAttribute = (ActivityAttribute)Attribute.GetCustomAttribute(pActivity, typeof(ActivityAttribute));
            Activity vExisting = Activities.LastOrDefault(a => a.GetType() == pActivity && !a.IsFinishing);
            bool vSingle = vAttribute != null && (vAttribute.LaunchMode == Android.Content.PM.LaunchMode.SingleTask || vAttribute.LaunchMode == Android.Content.PM.LaunchMode.SingleInstance || (vAttribute.LaunchMode == Android.Content.PM.LaunchMode.SingleTop && vExisting == Top));
            bool vReuse = vExisting != null && (vSingle || (pIntent.Flags & ActivityFlags.ClearTop) != 0 || ((pIntent.Flags & ActivityFlags.SingleTop) != 0 && vExisting == Top));
            if (vReuse)
            {
                foreach (Activity a in Activities.SkipWhile(a => a != vExisting).Skip(1).Reverse().ToList())
                {
                    if (!a.IsFinishing) a.Finish();
                }
                UiThread.Post(() => vExisting.StandInNewIntent(pIntent));
                return;
            }
            Activity vCovered = Top;
            var vActivity = (Activity)Activator.CreateInstance(pActivity, true);
            vActivity.Intent = pIntent;
            vActivity.mNoHistory = (vAttribute != null && vAttribute.NoHistory) || (pIntent.Flags & ActivityFlags.NoHistory) != 0;
            Activities.Add(vActivity);
            vActivity.StandInCreate();
            if (vActivity.IsFinishing) return;
            vActivity.StandInResume();
            if (vCovered != null && !vCovered.IsFinishing)
            {
                vCovered.StandInStop();
                if (vCovered.mNoHistory) vCovered.Finish();
            }
        }

        /// <summary>Removes a finished activity: the one that becomes the top resumes, then it gets OnStop and OnDestroy.</summary>
        internal static void Destroy(Activity pActivity)
        {
            if (pActivity.IsDestroyed) return;
            bool vWasTop = pActivity == Top;
            Activities.Remove(pActivity);
            if (vWasTop && Top != null && !Top.IsFinishing) Top.StandInResume();
            pActivity.StandInStop();
            pActivity.StandInDestroy();
        }
    }
}
