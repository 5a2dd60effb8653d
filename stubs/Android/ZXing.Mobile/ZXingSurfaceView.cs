// Stand-in for ZXing.Mobile.MobileBarcodeScanningOptions and ZXingSurfaceView (ZXing.Net.Mobile); the camera is the host's, which hands it QR texts.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Views;

namespace ZXing.Mobile
{
    public partial class MobileBarcodeScanningOptions
    {
        public List<BarcodeFormat> PossibleFormats { get; set; } = new List<BarcodeFormat>();
    }

    public partial class ZXingSurfaceView : View
    {
        private Action<Result> scanResultHandler;

        public ZXingSurfaceView(Context context, MobileBarcodeScanningOptions options) : base(context) { ScanningOptions = options; }

        /// <summary>The surface that is scanning now, or null.</summary>
        public static ZXingSurfaceView Active { get; private set; }

        public MobileBarcodeScanningOptions ScanningOptions { get; private set; }
        public bool IsTorchOn { get; private set; }

        public void StartScanning(Action<Result> scanResultHandler, MobileBarcodeScanningOptions options = null)
        {
            this.scanResultHandler = scanResultHandler;
            if (options != null) ScanningOptions = options;
            Active = this;
        }

        public void StopScanning()
        {
            scanResultHandler = null;
            if (Active == this) Active = null;
        }

        public void ToggleTorch() { IsTorchOn = !IsTorchOn; }

        /// <summary>The camera sees a QR code holding pText: the StartScanning handler gets it.</summary>
        public void Deliver(string pText)
        {
            scanResultHandler?.Invoke(new Result(pText, null, null, BarcodeFormat.QR_CODE));
        }
    }
}
