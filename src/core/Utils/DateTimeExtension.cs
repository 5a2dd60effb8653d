using System;
using System.Globalization;

namespace core.Utils
{
	//
	// ──────────────────────────────────────────────────────────── I ──────
	//   :::::: D A T E   T I M E   E X T E N S I O N : :  :   :    :     :
	// ──────────────────────────────────────────────────────────────────
	//

	// Extension du type DateTime
	internal static class DateTimeExtension
	{
		#region Properties

		// Origine des timestamps Unix
		private static readonly DateTime Epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

		#endregion

		#region Methods

		// Nombre de secondes depuis le 1er janvier 1970, une date sans fuseau est lue comme UTC
		internal static long ToUnixTimestamp(this DateTime pDate)
		{
			if (pDate.Kind == DateTimeKind.Local)
				pDate = pDate.ToUniversalTime();

			return (long)(pDate - Epoch).TotalSeconds;
		}

		// Date UTC d'un timestamp Unix en secondes
		internal static DateTime FromUnixTimestamp(this long pTimestamp)
		{
			return Epoch.AddSeconds(pTimestamp);
		}

		// Affichage d'un jour, un texte différent pour chaque date
		internal static string NiceDateFormat(this DateTime pDate)
		{
			return pDate.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture);
		}

		#endregion
	}
}
