using System;
using core.Enums.Utils;
using core.Utils;

namespace core.Popups
{
    /// <summary>
    /// The vehicle of a link was not found; the single action runs pOnConfirm, or only closes
    /// when it is null.
    /// </summary>
    internal class VehicleErrorPopup : ImageActionPopup
    {
        public VehicleErrorPopup(Action pOnConfirm)
        {
            Image = EImage.Icon_Error_Circle_Outline_Black;
            Title = "VehicleErrorPopupTitle".Translate();
            Description = "VehicleErrorPopupDescription".Translate();
            FirstAction = "VehicleErrorPopupCancel".Translate();
            FirstActionCallback = pOnConfirm;
        }
    }
}
