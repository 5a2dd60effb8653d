using core.Enums.Utils;
using core.Utils;

namespace core.Popups
{
    /// <summary>
    /// The scanned code opens no vehicle; the single action closes the popup.
    /// </summary>
    internal class ScannerErrorPopup : ImageActionPopup
    {
        public ScannerErrorPopup()
        {
            Image = EImage.Icon_Error_Circle_Outline_Black;
            Title = "ScannerErrorPopupTitle".Translate();
            Description = "ScannerErrorPopupDescription".Translate();
            FirstAction = "ScannerErrorPopupCancel".Translate();
        }
    }
}
