/*
 * Description item whose title is always string.Empty and which adds an image and a three-int
 * colour tuple. Its three constructors differ only in whether they forward a click action and the
 * top-section and bottom-section flags to SettingsDescriptionItem.
 */
using System;
using core.Enums.Utils;

namespace core.Controllers.Settings
{
	class SettingsImageDescriptionItem : SettingsDescriptionItem
	{
		public EImage Image { get; set; }
		/// <summary>
		/// Stored exactly as passed, so it may be null when the caller passes null.
		/// </summary>
		public Tuple<int, int, int> ImageColor;

		public SettingsImageDescriptionItem(int pID, string pDescription, EImage pImage, Tuple<int, int, int> pImageColor, bool pEnabled) : base(pID, string.Empty, pDescription, pEnabled)
		{
			Image = pImage;
			ImageColor = pImageColor;
		}

		public SettingsImageDescriptionItem(int pID, string pDescription, EImage pImage, Tuple<int, int, int> pImageColor, bool pEnabled, Action pOnClick) : base(pID, string.Empty, pDescription, pEnabled, pOnClick)
		{
			Image = pImage;
			ImageColor = pImageColor;
		}

		public SettingsImageDescriptionItem(int pID, string pDescription, EImage pImage, Tuple<int, int, int> pImageColor, bool pEnabled, Action pOnClick, bool pIsTopSection, bool pIsBottomSection) : base(pID, string.Empty, pDescription, pEnabled, pOnClick, pIsTopSection, pIsBottomSection)
		{
			Image = pImage;
			ImageColor = pImageColor;
		}
	}
}
