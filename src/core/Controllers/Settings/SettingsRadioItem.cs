/*
 * Radio row for single-choice lists. IsChecked is set only at construction, so the language screen
 * shows a new choice by rebuilding its rows; the constructors mirror SettingsItem's.
 */
using System;

namespace core.Controllers.Settings {
    internal class SettingsRadioItem : SettingsItem {
        public bool IsChecked;

        public SettingsRadioItem(int pID, string pTitle, bool pEnabled, bool pIsChecked) : base(pID, pTitle, pEnabled) {
            IsChecked = pIsChecked;
        }

        public SettingsRadioItem(int pID, string pTitle, bool pEnabled, Action pOnClick, bool pIsChecked) : base(pID, pTitle, pEnabled, pOnClick) {
            IsChecked = pIsChecked;
        }

        public SettingsRadioItem(int pID, string pTitle, bool pEnabled, Action pOnClick, bool pIsChecked, bool pIsTopSection, bool pIsBottomSection) : base(pID, pTitle, pEnabled, pOnClick, pIsTopSection, pIsBottomSection) {
            IsChecked = pIsChecked;
        }
    }
}
