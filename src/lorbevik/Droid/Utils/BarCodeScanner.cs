/*
 * Runs a ZXing camera scan on Android with the default overlay and returns the decoded text.
 */
using System;
using System.Threading.Tasks;
using LorbeVik.Utils;
using ZXing.Mobile;
using ZXing;
using Xamarin.Forms;

namespace LorbeVik.Droid.Utils
{
    public class BarcodeScanner : IBarcodeScanner
    {
        public async Task<string> ScanAsync()
        {
            var scanner = new MobileBarcodeScanner(Xamarin.Forms.Forms.Context);
            scanner.UseCustomOverlay = false;

            Result result = await scanner.Scan();
            // Returns null when the scan yields no result.
            return result?.ToString();
        }
    }
}
