/*
 * Toggle row: IsSwitched is the state shown when the row is built, and OnSwitchChanged receives
 * each new value, leaving it to the owning controller to store it. The first constructor sets no
 * click action, and only the last sets section flags; the others leave both false.
 */
using System;

namespace core.Controllers.Settings {
    internal class SettingsSwitchItem : SettingsItem {
        public bool IsSwitched;
        public Action<bool> OnSwitchChanged;

        public SettingsSwitchItem(int pID, string pTitle, bool pEnabled, Action<bool> pOnSwitchChanged, bool pIsSwitched) : base(pID, pTitle, pEnabled) {
            IsSwitched = pIsSwitched;
            OnSwitchChanged = pOnSwitchChanged;
        }

        public SettingsSwitchItem(int pID, string pTitle, bool pEnabled, Action pOnClick, Action<bool> pOnSwitchChanged, bool pIsSwitched): base(pID, pTitle, pEnabled, pOnClick) {
            IsSwitched = pIsSwitched;
            OnSwitchChanged = pOnSwitchChanged;
        }

        public SettingsSwitchItem(int pID, string pTitle, bool pEnabled, Action pOnClick, Action<bool> pOnSwitchChanged, bool pIsSwitched, bool pIsTopSection, bool pIsBottomSection): base(pID, pTitle, pEnabled, pOnClick, pIsTopSection, pIsBottomSection){
            IsSwitched = pIsSwitched;
            OnSwitchChanged = pOnSwitchChanged;
        }
    }
}
