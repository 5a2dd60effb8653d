using System;
using System.Web;
using core.Services;
using Newtonsoft.Json;

namespace core.Utils
{
	//
	// ──────────────────────────────────────────────────────────── I ──────
	//   :::::: S T R I N G   E X T E N S I O N : :  :   :    :     :
	// ──────────────────────────────────────────────────────────────────
	//

	// Extension du type string
	internal static class StringExtension
	{
		#region Methods

		// Traduction d'une clé dans la langue courante, la clé elle-même si elle est inconnue
		internal static string Translate(this string pKey)
		{
			return PCL.localization.Translate(pKey);
		}

		// Traduction d'une clé puis remplacement de [pName] par pValue
		internal static string Translate(this string pKey, string pName, string pValue)
		{
			return pKey.Translate().Replace("[" + pName + "]", pValue);
		}

		// Encodage des caractères qui empêchent la lecture d'une url (espaces, accents), les séparateurs restent
		internal static string EncodeUrl(this string pUrl)
		{
			return HttpUtility.UrlPathEncode(pUrl);
		}

		// Décodage d'une url encodée
		internal static string DecodeUrl(this string pUrl)
		{
			return Uri.UnescapeDataString(pUrl);
		}

		// Le contenu est le Base64 AES (clé pKey) du JSON de la réponse
		internal static V ParseJsonToResponse<V>(this string pContent, string pKey) where V : Response
		{
			return JsonConvert.DeserializeObject<V>(new AESCipher().Decrypt(pContent, pKey));
		}

		#endregion
	}
}
