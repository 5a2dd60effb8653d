using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using core.Services;
using Newtonsoft.Json;

namespace core.Utils
{
	//
	// ──────────────────────────────────────────────────────────── I ──────
	//   :::::: R E Q U E S T   E X T E N S I O N : :  :   :    :     :
	// ──────────────────────────────────────────────────────────────────
	//

	// Encodage des champs d'une requête sous leur nom JSON, les champs null sont omis
	internal static class RequestExtension
	{
		#region Methods

		// Paramètres d'une requête GET : "?DN=...&DM=..."
		internal static string GetEncodedGetParameters(this Request pRequest)
		{
			return "?" + string.Join("&", GetParameters(pRequest).Select(x => System.Uri.EscapeDataString(x.Key) + "=" + System.Uri.EscapeDataString(x.Value)));
		}

		// Corps d'une requête POST en application/x-www-form-urlencoded
		internal static HttpContent GetEncodedPostParameters(this Request pRequest)
		{
			return new FormUrlEncodedContent(GetParameters(pRequest));
		}

		#endregion

		#region Private Methods

		// Nom JSON (à défaut le nom de la propriété) et valeur de chaque propriété publique non null
		private static List<KeyValuePair<string, string>> GetParameters(Request pRequest)
		{
			var lParameters = new List<KeyValuePair<string, string>>();
			foreach (PropertyInfo lProperty in pRequest.GetType().GetProperties())
			{
				var lValue = lProperty.GetValue(pRequest);
				if (lValue == null)
					continue;

				var lName = lProperty.GetCustomAttribute<JsonPropertyAttribute>()?.PropertyName ?? lProperty.Name;
				lParameters.Add(new KeyValuePair<string, string>(lName, lValue.ToString()));
			}
			return lParameters;
		}

		#endregion
	}
}
