using System;
using Android.Net;
using Java.Util.Zip;

namespace lorbevik.Droid.Modules
{
    /// <summary>
    /// Tools module class.
    /// </summary>
    internal class Tools : core.Modules.Tools
    {
        /// <summary>
        /// Get the activity scaled density.
        /// </summary>
        /// <returns>Activity scaled density</returns>
        public float ScaledDensity { get => PCL.Context.Resources.DisplayMetrics.ScaledDensity; }

        /// <summary>
        /// Get the activtiy density.
        /// </summary>
        /// <returns>Activty density</returns>
        public float Density { get => PCL.Context.Resources.DisplayMetrics.Density; }


        /// <summary>
        /// Simple constructor.
        /// </summary>
        public Tools(PCL pCore) : base(pCore)
        { }

        /// <summary>
        /// Convert dip unit into pixel (px) unit.
        /// </summary>
        /// <param name="pDip">dip value</param>
        /// <returns>Converted px value</returns>
        public int DipToPx(float pDip)
        {
            // Adding 0.5 before the int cast rounds to the nearest pixel instead of truncating;
            // with density 2.75, 10 dip gives 27.5 + 0.5 = 28 px.
            int vPx = (int)(pDip * Density + 0.5f);
            return vPx;
        }

        /// <summary>
        /// Convert pixel (px) unit into dip unit.
        /// </summary>
        /// <param name="pPx">px value</param>
        /// <returns>Converted dp value</returns>
        public int PxToDip(float pPx)
        {
            // The cast truncates toward zero, so this is not the exact inverse of DipToPx: 28 px
            // at density 2.75 gives 10.18, which becomes 10 dip.
            int vDip = (int)(pPx / Density);
            return vDip;
        }

        /// <summary>
        /// Convert sp (scaled pixels) unit into px unit.
        /// </summary>
        /// <param name="pSp">sp value</param>
        /// <returns>Converted px value</returns>
        public float SpToPx(float pSp)
        {
            // This uses the scaled density, which follows the user's font size setting, so text
            // sizes grow with it while dip-based sizes do not.
            return pSp * ScaledDensity;
        }

        /// <summary>
        /// Convert pixel (px) unit into dp/dip unit.
        /// </summary>
        /// <param name="pPx">px value</param>
        /// <returns>Converted dp value</returns>
        public float PxToDp(float pPx)
        {
            // Unlike PxToDip this keeps the fraction, so callers that need sub-dip precision
            // should use this one.
            return pPx / Density;
        }

        /// <summary>
        /// Execute a piece of code and catch any exception to prevent app crash.
        /// </summary>
        /// <param name="pCallback">Piece of code to execute passed as a function</param>
        public void SafeExecute(System.Action pCallback)
        {
            // Every exception is swallowed, including ones from the callback itself, so a failing
            // callback gives no signal to the caller.
            try
            {
                pCallback();
            }
            catch (Exception) { }
        }


        /// <summary>
        /// Get the App build date.
        /// </summary>
        /// <returns>Application build date</returns>
        public override DateTime GetApplicationBuildDate()
        {
            // The entry time of classes.dex inside the installed package stands in for the build
            // date; the zip file must be closed on every path.
            ZipFile vAppFile = new ZipFile(PCL.Context.PackageManager.GetApplicationInfo(PCL.Context.PackageName, 0).SourceDir);

            // Zip entry times are milliseconds since the Unix epoch, so they are added to
            // 1970-01-01 after dividing by 1000 and rounding to whole seconds.
            DateTime vBuildDate = new DateTime(1970, 1, 1, 0, 0, 0, 0);
            vBuildDate = vBuildDate.AddSeconds(System.Math.Round(vAppFile.GetEntry("classes.dex").Time / 1000.0));

            DateTime vLocalBuildDate = vBuildDate.ToLocalTime();

            // If GetEntry or AddSeconds throws, this line is never reached and the zip file stays
            // open.
            vAppFile.Close();
            return vLocalBuildDate;
        }


        /// <summary>
        /// Get the application version.
        /// </summary>
        /// <returns>Version</returns>
        public override string GetApplicationVersion()
        {
            return PCL.Context.PackageManager.GetPackageInfo(PCL.Context.PackageName, 0).VersionName;
        }


        /// <summary>
        /// Get the network connectivity status.
        /// In this function, we need to check the connection status, but also the connexion type.
        /// GSM connection type can work here, but not really on WiFi.
        /// </summary>
        /// <returns>True if there is a network connectivity, false instead</returns>
        public override bool HasNetworkConnectivity()
        {
            // The service is fetched from the current activity, so this needs an activity to be
            // present.
            ConnectivityManager vCM = PCL.CurrentActivity.GetSystemService(Android.Content.Context.ConnectivityService) as ConnectivityManager;

            // The network must be present, available and connected at once; a missing active
            // network counts as no connectivity.
            return vCM.ActiveNetworkInfo != null &&
                    vCM.ActiveNetworkInfo.IsAvailable &&
                    vCM.ActiveNetworkInfo.IsConnected;
        }

        /// <summary>
        /// Run a piece of code on the UI Thread.
        /// </summary>
        /// <param name="pCallback">Piece of code to execute passed as a function</param>
        public override void RunOnUIThread(System.Action pCallback)
        {
            // When there is no current activity the callback is silently dropped, because
            // SafeExecute swallows the error.
            SafeExecute(() => { PCL.CurrentActivity.RunOnUiThread(pCallback); });
        }

        /// <summary>
        /// Wait a certain amount of time and then execute a function on UI Thread.
        /// </summary>
        /// <param name="pMilliSeconds">Duration to wait</param>
        /// <param name="pCallback">Piece of code to execute passed as a function</param>
        public override void DelayExecution(double pMilliSeconds, System.Action pCallback)
        {
            // A dedicated thread is created for each call, so many short delays each cost one
            // thread.
            new System.Threading.Thread(new System.Threading.ThreadStart(delegate
            {
                // The delay is cast to int, so any fraction of a millisecond is dropped.
                System.Threading.Thread.Sleep((int)pMilliSeconds);
                // After the wait the callback runs on whichever activity is current at that
                // moment, which may differ from the one current when the delay was asked for.
                RunOnUIThread(pCallback);
            })).Start();
        }
    }
}
