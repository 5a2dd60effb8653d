using System;
using core.Enums.Controllers;
using core.Enums.Utils;

namespace core.Utils
{
	//
	// ──────────────────────────────────────────────────────────── I ──────
	//   :::::: H O M E   M E N U   E X T E N S I O N : :  :   :    :     :
	// ─────────────────────────────────────────────────────────────────
	//

	// Extension du type <see cref="EHomeMenu"/>
	internal static class EHomeMenuExtension
	{
		#region Methods

		// Méthode retournant le résultat de la clé de traduction de l'élément souhaité
		internal static string GetValue(this EHomeMenu pElement)
		{
            // Keys are translated on each call, so the text follows the current language.
            switch (pElement)
            {
                case EHomeMenu.Vehicles:
                    return "HomeMenuVehicles".Translate();
                case EHomeMenu.ScannerHistory:
                    return "HomeMenuHistory".Translate();
                case EHomeMenu.VehiclesFavorites:
                    return "HomeMenuFavorites".Translate();
                case EHomeMenu.Settings:
                    return "HomeMenuSettings".Translate();
                default:
                    // Any menu value not listed gives an empty label instead of a missing-key
                    // marker.
                    return String.Empty;
            }
        }

		// Méthode retournant l'icône de l'élément souhaité
		internal static EImage GetEImage(this EHomeMenu pElement)
		{
			switch (pElement)
			{
				case EHomeMenu.Vehicles:
					return EImage.Icon_List_Black;
				case EHomeMenu.ScannerHistory:
					return EImage.Icon_History_Black;
				case EHomeMenu.VehiclesFavorites:
					return EImage.Icon_Favorited_Black;
				case EHomeMenu.Settings:
					return EImage.Icon_Settings_Black;
				default:
					return EImage.Undefined;
			}
		}

		#endregion
	}
}
