/*
 * Settings item that carries an EImage icon along with its title, enabled state and click action;
 * the second constructor also forwards the top-section and bottom-section flags to SettingsItem.
 */
using System;
using core.Enums.Utils;


namespace core.Controllers.Settings
{
	class SettingsImageItem : SettingsItem
	{
		public EImage EImage;
		public SettingsImageItem(int pID, string pTitle, bool pEnabled, Action pOnClick, EImage pImage) : base(pID, pTitle, pEnabled, pOnClick)
		{
			EImage = pImage;
		}

		public SettingsImageItem(int pID, string pTitle, bool pEnabled, Action pOnClick, EImage pImage, bool pIsTopSection, bool pIsBottomSection) : base(pID, pTitle, pEnabled, pOnClick, pIsTopSection, pIsBottomSection)
		{
			EImage = pImage;
		}
	}
}
