/*
 * A description row that also carries an image identifier. Each of its three constructors passes
 * the same arguments to the matching SettingsDescriptionItem constructor and then sets EImage, so
 * click handling and section flags behave as in the base row.
 */
using System;
using core.Enums.Utils;

namespace core.Controllers.Settings {
    internal class SettingsDescriptionImageItem : SettingsDescriptionItem {
        public EImage EImage { get; set; }
        public SettingsDescriptionImageItem(int pID, string pTitle, string pDescription, bool pEnabled, EImage pImage)
            : base(pID, pTitle, pDescription, pEnabled) {
            EImage = pImage;
        }

        public SettingsDescriptionImageItem(int pID, string pTitle, string pDescription, bool pEnabled, Action pOnClick, EImage pImage)
            : base(pID, pTitle, pDescription, pEnabled, pOnClick) {
            EImage = pImage;
        }

        public SettingsDescriptionImageItem(int pID, string pTitle, string pDescription, bool pEnabled, Action pOnClick, EImage pImage, bool pIsTopSection, bool pIsBottomSection)
            : base(pID, pTitle, pDescription, pEnabled, pOnClick, pIsTopSection, pIsBottomSection) {
            EImage = pImage;
        }
    }
}
