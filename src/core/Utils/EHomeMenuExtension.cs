using System;
using core.Enums.Controllers;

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

		#endregion
	}
}
