/*
 * Barcode scanner contracts: a view that starts scanning with a result handler, stops or pauses
 * analysis, controls torch and focus, and reports its state. A generic variant adds an overlay
 * view and top and bottom text, and a host exposes the scanning options.
 */
using System;

namespace ZXing.Mobile
{
    public interface IScannerSessionHost
    {
        MobileBarcodeScanningOptions ScanningOptions { get; }
    }

    public interface IScannerView
    {
        /// <summary>
        /// options defaults to null.
        /// </summary>
        void StartScanning(Action<Result> scanResultHandler, MobileBarcodeScanningOptions options = null);
        void StopScanning();
        void PauseAnalysis();
        void ResumeAnalysis();
        void Torch(bool on);
        void AutoFocus();
        void AutoFocus(int x, int y);
        void ToggleTorch();
        bool IsTorchOn { get; }
        bool IsAnalyzing { get; }
        bool HasTorch { get; }
    }

    public interface IZXingScanner<TOverlayViewType> : IScannerView
    {
        TOverlayViewType CustomOverlayView { get; set; }
        bool UseCustomOverlayView { get; set; }
        string TopText { get; set; }
        string BottomText { get; set; }
    }
}
