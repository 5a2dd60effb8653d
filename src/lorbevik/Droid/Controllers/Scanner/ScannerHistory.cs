/*
 * Two history views that differ only in the layout resource they inflate. The _T view serves
 * tablets and the _P view serves phones.
 */
namespace lorbevik.Droid.Controllers.Scanner
{
    internal sealed class ScannerHistory_P : ScannerHistoryView
    {
        protected override int Layout { get { return Resource.Layout.view_scanner_history_p; } }
    }

    internal sealed class ScannerHistory_T : ScannerHistoryView
    {
        protected override int Layout { get { return Resource.Layout.view_scanner_history_t; } }
    }
}
