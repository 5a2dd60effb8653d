/*
 * Builds the notification settings screen: one switch between two stubs, its state read from the
 * "UPDATE_POPUP_KEY" flag when the controller is built. Toggling writes the new value straight to
 * storage through OnHomeUpdatePopupClick; no event is fired and the list is not rebuilt.
 */
using System.Collections.Generic;
using core.Enums.Controllers;
using core.Interfaces.Controllers;
using core.Utils;

namespace core.Controllers.Settings {
    internal class SettingsNotificationController : Controller<ISettingsNotificationView>, ISettingsNotificationController {

        public List<SettingsElement> Elements {get; private set;}

        public SettingsNotificationController(IView pView): base(pView){
            BuildSettingsElements();
        }

        private void BuildSettingsElements(){
            this.Elements = new List<SettingsElement> {
                new SettingsStub(),
                new SettingsSwitchItem(0, ESettingsNotificationItem.HomeUpdatePopup.I18n(), true, pOnClick: null, pIsSwitched: PCL.storage.GetBooleanValue("UPDATE_POPUP_KEY").Value, pOnSwitchChanged: OnHomeUpdatePopupClick, pIsTopSection: true, pIsBottomSection: true),
                new SettingsStub()
            };
        }

        private void OnHomeUpdatePopupClick(bool pToggled){
            PCL.storage.SetBooleanValue("UPDATE_POPUP_KEY", pToggled);
        }
    }
}
