namespace lorbevik.Droid.Controllers.Scanner
{
    /// <summary>
    /// Phone and tablet variants differ only in their layout resource.
    /// </summary>
    internal sealed class ScannerHistory_P : ScannerHistoryView
    {
        protected override int Layout { get { return 2131427391; } }
    }

    internal sealed class ScannerHistory_T : ScannerHistoryView
    {
        protected override int Layout { get { return 2131427392; } }
    }
}
