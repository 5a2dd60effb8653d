using System;
using core.Enums.Utils;
using core.Utils;

namespace core.Popups
{
    /// <summary>
    /// An lorbevik reference opens no vehicle; the single action runs pOnConfirm, or only closes
    /// when it is null.
    /// </summary>
    internal class LorbevikErrorPopup : ImageActionPopup
    {
        public LorbevikErrorPopup(Action pOnConfirm)
        {
            Image = EImage.Icon_Error_Circle_Outline_Black;
            Title = "LorbevikErrorPopupTitle".Translate();
            Description = "LorbevikNotFoundErrorDescription".Translate();
            FirstAction = "LorbevikErrorPopupCancel".Translate();
            FirstActionCallback = pOnConfirm;
        }
    }
}
