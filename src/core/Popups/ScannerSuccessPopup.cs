using System;
using core.Enums.Utils;
using core.Utils;

namespace core.Popups
{
    /// <summary>
    /// The scanned code matches a vehicle: show it (first action) or close (second action).
    /// </summary>
    internal class ScannerSuccessPopup : ImageActionsPopup
    {
        public ScannerSuccessPopup(Action pOnConfirm, Action pOnCancel = null)
        {
            Image = EImage.Icon_Check_Circle_Outline_Black;
            Title = "ScannerSuccessPopupTitle".Translate();
            FirstAction = "ScannerSuccessPopupConfirm".Translate();
            FirstActionCallback = pOnConfirm;
            SecondAction = "ScannerSuccessPopupCancel".Translate();
            SecondActionCallback = pOnCancel;
        }
    }
}
