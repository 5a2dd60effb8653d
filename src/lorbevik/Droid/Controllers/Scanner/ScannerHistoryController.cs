/*
 * Picks the tablet or phone scan-history view once, when constructed, and hands it to the shared
 * history controller.
 */
using core.Interfaces.Controllers;

namespace lorbevik.Droid.Controllers.Scanner
{
    internal sealed class ScannerHistoryController : core.Controllers.Scanner.ScannerHistoryController
    {
        public ScannerHistoryController() : base(BuildView())
        {
        }

        private static IView BuildView()
        {
            if (core.PCL.device.IsTablet == true)
            {
                return new ScannerHistory_T();
            }
            return new ScannerHistory_P();
        }
    }
}
