using System;

namespace core
{
	// Configuration de l'application
	internal static class Config
	{
		#region Constants

		// Adresse de production des services
		public const string SERVICE_URL = "https://www.app.example/";

		#endregion

		#region Methods

		// Adresse de base des services : LORBEVIK_SERVICE_URL si défini, sinon l'adresse de production ; toujours terminée par '/'
		public static string GetServiceUrl()
		{
			var lUrl = Environment.GetEnvironmentVariable("LORBEVIK_SERVICE_URL");
			if (string.IsNullOrEmpty(lUrl))
				return SERVICE_URL;

			return lUrl.EndsWith("/") ? lUrl : lUrl + "/";
		}

		#endregion
	}
}
