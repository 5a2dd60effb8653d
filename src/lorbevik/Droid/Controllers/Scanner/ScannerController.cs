/*
 * Android side of the scanner controller. It picks a tablet or phone view when constructed,
 * answers the flashlight permission outcome with a snackbar or a torch toggle, and reads a
 * location once from the system location service. StartLocation keeps the LocationManager in a
 * field, and StopLocation clears that field.
 */
using Android.Content;
using Android.Locations;
using System;
using core.Controllers.Scanner;
using core.Interfaces.Controllers;
using core.Utils;

namespace lorbevik.Droid.Controllers.Scanner
{
    internal class ScannerController : core.Controllers.Scanner.ScannerController
    {
        private LocationManager locationManager;

        public ScannerController() : base(BuildView())
        {
        }

        /// <summary>
        /// This is static because it runs inside the base constructor call, where instance members
        /// are not yet usable. The device type is read once, so the view stays fixed for this
        /// controller's life.
        /// </summary>
        private static IScannerView BuildView()
        {
            if (core.PCL.device.IsTablet == true)
            {
                return new ScannerView_T();
            }
            return new ScannerView_P();
        }

        #region Flashlight

        public override void OnFlashlightDenied()
        {
            // The message is looked up by translation key.
            view.DisplaySnackbar("ScannerFlashlightDeniedError".Translate());
        }

        public override void OnFlashlightGranted()
        {
            (view as IScannerView).ToggleFlashLight();
        }

        #endregion

        #region Location

        /// <summary>
        /// Reports only a last-known fix and never subscribes for updates. GPS is preferred; the
        /// network provider is tried when GPS is disabled or has no cached fix.
        /// </summary>
        public override void StartLocation(Action<decimal, decimal> pOnLocationUpdate, Action pOnLocationFailed)
        {
            locationManager = (LocationManager)PCL.Context.GetSystemService(Android.Content.Context.LocationService);

            if (locationManager != null)
            {
                Android.Locations.Location _Location = null;

                if (locationManager.IsProviderEnabled(LocationManager.GpsProvider) == true)
                {
                    _Location = locationManager.GetLastKnownLocation(LocationManager.GpsProvider);

                    if (_Location != null)
                    {
                        // Convert.ToDecimal on a double keeps at most 15 significant digits. For
                        // example, 48.8566 becomes 48.8566m.
                        pOnLocationUpdate(Convert.ToDecimal(_Location.Latitude), Convert.ToDecimal(_Location.Longitude));
                        return;
                    }
                }
                if (locationManager.IsProviderEnabled(LocationManager.NetworkProvider) == true)
                {
                    _Location = locationManager.GetLastKnownLocation(LocationManager.NetworkProvider);

                    if (_Location != null)
                    {
                        pOnLocationUpdate(Convert.ToDecimal(_Location.Latitude), Convert.ToDecimal(_Location.Longitude));
                        return;
                    }
                }
            }
            // Reached when there is no location service or no enabled provider has a cached fix.
            pOnLocationFailed();
        }

        public override void StopLocation()
        {
            // This only drops the reference. StartLocation never registers for updates, so there
            // is nothing to unregister.
            locationManager = null;
        }

        #endregion
    }
}
