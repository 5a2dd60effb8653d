using System;
using core.Enums.Utils;
using core.Utils;

namespace core.Popups
{
    /// <summary>
    /// The scanned code is an unknown link: close (first action) or open it in the browser
    /// (second action, pOnCancel, on the warning colour).
    /// </summary>
    internal class ScannerWarningPopup : ImageActionsPopup
    {
        public override Tuple<int, int, int> SecondActionBackgroundColor => PCL.theme.PopupButtonWarningBackgroundPrimary;
        public override Tuple<int, int, int> SecondActionTextColor => PCL.theme.PopupButtonTextPrimary;

        public ScannerWarningPopup(Action pOnConfirm = null, Action pOnCancel = null)
        {
            Image = EImage.Icon_Info_Black;
            Title = "ScannerWarningPopupTitle".Translate();
            Description = "ScannerWarningPopupDescription".Translate();
            FirstAction = "ScannerWarningPopupConfirm".Translate();
            FirstActionCallback = pOnConfirm;
            SecondAction = "ScannerWarningPopupCancel".Translate();
            SecondActionCallback = pOnCancel;
        }
    }
}
