using System;
using core.Enums.Controllers;
using core.Enums.Models;
using core.Enums.Services;

namespace core.Utils
{
	//
	// ──────────────────────────────────────────────────────────── I ──────
	//   :::::: E N U M   E X T E N S I O N : :  :   :    :     :
	// ──────────────────────────────────────────────────────────────────
	//

	// Libellés traduits des énumérations, clé = nom du type sans le E initial + nom de la valeur (ex. SettingsItemLanguage)
	internal static class EnumExtension
	{
		#region Methods

		internal static string I18n(this ESettingsSection pElement) => Key(pElement).Translate();

		internal static string I18n(this ESettingsItem pElement) => Key(pElement).Translate();

		internal static string I18n(this ESettingsDataManagementItem pElement) => Key(pElement).Translate();

		internal static string I18n(this ESettingsNotificationItem pElement) => Key(pElement).Translate();

		internal static string I18n(this EVehicleEnergy pElement) => Key(pElement).Translate();

		// Message affiché à l'utilisateur pour un statut de réponse
		internal static string GetValue(this EResponseHandlerStatus pElement) => Key(pElement).Translate();

		#endregion

		#region Private Methods

		// Clé de traduction d'une valeur
		private static string Key(Enum pElement)
		{
			return pElement.GetType().Name.Substring(1) + pElement;
		}

		#endregion
	}
}
