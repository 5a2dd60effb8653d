using System;
using core.Enums.Utils;

namespace core.Popups
{
    /// <summary>
    /// Confirms a language change, which deletes the business data; the caller sets the texts in
    /// the chosen language. The first action confirms, the second closes.
    /// </summary>
    internal class SettingsLanguageUpdatePopup : ImageActionsPopup
    {
        public SettingsLanguageUpdatePopup(Action pOnConfirm, Action pOnCancel = null)
        {
            Image = EImage.Icon_Language_Black;
            FirstActionCallback = pOnConfirm;
            SecondActionCallback = pOnCancel;
        }
    }
}
