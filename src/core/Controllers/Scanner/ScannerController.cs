/*
 * Drives a QR scanning screen: decoding is limited to QR codes, and location updates start once
 * permission is granted on focus and stop on lost focus or destroy. OnScan turns the decoded text
 * into an absolute Uri and GetUriData classifies it against two lists of URL substrings. A known
 * code is looked up as a stored Lorbevik with a vehicle, and the scan is posted with the latest
 * coordinates. The chosen popup is shown on the UI thread. Confirming a success popup stores a
 * Scan row, sets the flag that OnLostFocus turns into ScanAddedEvent, and navigates to the
 * vehicle. Platform subclasses supply location and flashlight handling.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Web;
using core.Events;
using core.Interfaces.Controllers;
using core.Interfaces.Popups;
using core.Models;
using core.Popups;
using core.Services;
using core.Utils;
using ZXing;
using ZXing.Mobile;

namespace core.Controllers.Scanner {
    internal abstract class ScannerController : Controller<Interfaces.Controllers.IScannerView>, IScannerController {
        /// <summary>
        /// Action id passed to Execute for the post-scan request.
        /// </summary>
        public const int ACTION_POST_SCAN = 1;

        /// <summary>
        /// Each entry is matched as a substring anywhere in the full absolute URI, so a host that
        /// merely appears in the path or query also matches; a hit here still needs a "ref" query
        /// parameter.
        /// </summary>
        public List<string> LORBEVIK_URL_FORMATS = new List<string> {"lorbevik://lorbevik", "app.example/", "app.example/configuration", "m.renault.fr/", "m.dacia.fr/", "gruau-electric.com/"};
        public List<string> MERCEDES_URL_FORMATS = new List<string> {"rk.mb-qr.com/"};
        public MobileBarcodeScanningOptions MobileBarcodeScanningOptions { get; private set; }


        /// <summary>
        /// Set only by OnShowVehicle and read by OnLostFocus, which fires the event before the base
        /// handler runs.
        /// </summary>
        private bool sendScanAddedEvent;

        /// <summary>
        /// Lorbevik found by the last known-format scan; PostScanRequest and OnShowVehicle read its
        /// Id and Name, so they need a non-null value here.
        /// </summary>
        private Lorbevik lorbevik;

        /// <summary>
        /// OnScan overwrites this as each check passes, so the last value assigned is the popup
        /// that gets displayed.
        /// </summary>
        private IPopup popup;

        private bool locationStarted;
        /// <summary>
        /// Latest fix from OnLocationUpdate; both stay null until the first update and are then
        /// sent as they are.
        /// </summary>
        private decimal? latitude;
        private decimal? longitude;

        public ScannerController(IView pView): base(pView){
        }

        public override void Initialize() {
            this.MobileBarcodeScanningOptions = new MobileBarcodeScanningOptions {
                PossibleFormats = new List<BarcodeFormat> { BarcodeFormat.QR_CODE }
            };
        }

        public override void OnFocus() {
            base.OnFocus();
            // Permission is asked on every focus; a grant starts updates through StartLocation.
            PCL.permission.RequestLocation(OnLocationGranted, OnLocationDenied);
        }

        public override void OnLostFocus() {
            if(this.sendScanAddedEvent){
                PCL.FireEvent(new ScanAddedEvent());
            }
            base.OnLostFocus();
            // Called from both OnLostFocus and OnViewDestroyed, so StopLocation can run twice in a
            // row.
            StopLocation();
        }

        public override void OnViewDestroyed() {
            base.OnViewDestroyed();
            StopLocation();
        }

        public void PostScanRequest(){
            // Sends the current coordinates and the Id of the Lorbevik found by the scan; every
            // outcome handler is null, so the controller takes no action on the result.
            RequestHandler<PostScanRequest, PostScanResponse>().OnExecute((context, callback) => PCL.ServiceHandler.PostScan(context, this.latitude, this.longitude, this.lorbevik.Id, callback))
                                                               .OnSuccess(null)
                                                               .OnBusinessError(null)
                                                               .OnTechnicalError(null)
                                                               .Execute(ACTION_POST_SCAN);
        }

        public void OnScan(Result pResult) {
            // A null or empty result returns early with no popup.
            if(pResult == null || string.IsNullOrEmpty(pResult.Text)){ return; }
            string url = pResult.Text;
            // Encoding first lets text with spaces or other characters pass the well-formed URI
            // checks below; the text is decoded again before the Uri is built, and a decoded text
            // that is no Uri keeps the generic error.
            url = url.EncodeUrl();
            // Default outcome: the generic error stays if the text is not a well-formed URI or no
            // Uri can be built from it.
            this.popup = new ScannerErrorPopup { Description = "ScannerErrorPopupDescription".Translate() };
            if(Uri.IsWellFormedUriString(url, UriKind.RelativeOrAbsolute)){
                if(!Uri.IsWellFormedUriString(url, UriKind.Absolute)){
                    url = "https://" + url;
                }

                url = url.DecodeUrl();
                var data = Uri.TryCreate(url, UriKind.Absolute, out var uri) ? GetUriData(uri) : null;
                // A known format first swaps in its not-found error; it becomes a success only
                // when the Lorbevik and its vehicle are both in storage.
                if(data?.Item1 == true){
                    this.lorbevik = PCL.storage.GetLorbevik(data.Item2);
                    this.popup = new ScannerErrorPopup { Description = data.Item4 };
                    if(this.lorbevik != null && PCL.storage.Vehicles.TryGetValue(this.lorbevik.VehicleId, out var vehicle)) {
                        // The scan is posted as soon as it matches, before the user confirms; the
                        // history row is written only on confirmation.
                        PostScanRequest();
                        this.popup = new ScannerSuccessPopup(pOnConfirm: () => OnShowVehicle(vehicle)) { Description = data.Item3 };
                    }
                }
                else if(data != null){
                    // A valid but unknown URI gets a warning whose cancel action opens the
                    // absolute URI in the browser.
                    this.popup = new ScannerWarningPopup(pOnCancel: () => {
                        PCL.device.OpenBrowser(data.Item2);
                    });
                }
            }

            PCL.tools.RunOnUIThread(() => this.View.DisplayPopup(this.popup));
        }

        private Tuple<bool, string, string, string> GetUriData(Uri pUri) { // First: Is a known code Uri // Second: Lorbevik // Third: Success description // Fourth : Error description
            if(this.LORBEVIK_URL_FORMATS.Any(x => pUri.AbsoluteUri.Contains(x))) {
                // ParseQueryString decodes the values, and a missing "ref" reads as null.
                var query = HttpUtility.ParseQueryString(pUri.Query);
                var reference = query["ref"];
                if(reference != null){
                    return new Tuple<bool, string, string, string>(true, reference, "ScannerSuccessLorbevikPopupDescription".Translate("NAME", reference), "ScannerErrorLorbevikNotFoundPopupDescription".Translate());
                }
            }
            if(this.MERCEDES_URL_FORMATS.Any(x => pUri.AbsoluteUri.Contains(x))) {
                // At least two segments means there is a path beyond the root "/".
                if(pUri.Segments.Length >= 2){
                    return new Tuple<bool, string, string, string> (true, pUri.Segments[1], "ScannerSuccessMercedesPopupDescription".Translate("NAME", pUri.Segments[1]), "ScannerErrorMercedesNotFoundPopupDescription".Translate());
                }
            }
            return new Tuple<bool, string, string, string>(false, pUri.AbsoluteUri, string.Empty, string.Empty);
        }

        private void OnShowVehicle(Vehicle pVehicle){
            // The history row is written before the navigation below; the flag makes OnLostFocus
            // (run by that navigation) fire ScanAddedEvent so the history list reloads.
            var scan = new Scan {
                Latitude = this.latitude,
                Longitude = this.longitude,
                VehicleId = pVehicle.Id,
                LorbevikName = this.lorbevik.Name,
                CreatedAt = DateTime.Now
            };
            // CreatedAt uses local time, and the coordinates may still be null if no fix arrived.
            PCL.storage.AddScan(scan);
            this.sendScanAddedEvent = true;
            this.View.StopScanning();
            PCL.navigation.NavigateToVehicleFads(pVehicle);
        }

        public void OnFlashlightClick() {
            PCL.permission.RequestFlashLight(OnFlashlightGranted, OnFlashlightDenied);
        }

        public void OnLocationGranted() {
            this.locationStarted = true;
            StartLocation(OnLocationUpdate, OnLocationFailed);
        }

        public void OnLocationDenied() {
            this.locationStarted = false;
        }

        private void OnLocationUpdate(decimal pLatitude, decimal pLongitude){
            this.latitude = pLatitude;
            this.longitude = pLongitude;
        }

        private void OnLocationFailed(){

        }

        /// <summary>
        /// Platform subclasses handle the flashlight permission answer requested by
        /// OnFlashlightClick.
        /// </summary>
        public abstract void OnFlashlightGranted();

        public abstract void OnFlashlightDenied();

        /// <summary>
        /// Implementations report latitude then longitude to pOnLocationUpdate, which overwrites
        /// the stored pair on each call.
        /// </summary>
        public abstract void StartLocation(Action<decimal, decimal> pOnLocationUpdate, Action pOnLocationFailed);
        
        public abstract void StopLocation();
    }
}
