using System;
using core.Enums.Utils;
using core.Utils;

namespace core.Popups
{
    /// <summary>
    /// New data is available: update now (first action) or later (second action).
    /// </summary>
    internal class UpdatePopup : ImageActionsPopup
    {
        public UpdatePopup(Action pOnCancel, Action pOnConfirm)
        {
            Image = EImage.Image_Update_Black;
            Title = "UpdatePopupTitle".Translate();
            Description = "UpdatePopupDescription".Translate();
            FirstAction = "UpdatePopupConfirm".Translate();
            FirstActionCallback = pOnConfirm;
            SecondAction = "UpdatePopupCancel".Translate();
            SecondActionCallback = pOnCancel;
        }
    }
}
