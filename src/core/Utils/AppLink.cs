using System;
using System.Collections.Generic;
using System.Web;
using core.Controllers;
using core.Interfaces.Controllers;
using PCL = core.PCL;

namespace core.Utils
{
	//
	// ──────────────────────────────────────────────────────────── I ──────
	//   :::::: A P P   L I N K : :  :   :    :     :
	// ──────────────────────────────────────────────────────────────────
	//

	// Représentation d'un AppLink avec des opérations pour définir le fonctionnement
	public class AppLink
	{
		#region Properties

		// Nom de l'AppLink
		public string Name { get; private set; }

		// Défini si l'AppLink correspond à un UniversalLink
		public bool IsUniversalLink { get; private set; }

		// Défini si l'AppLik correspond à un Deeplink
		public bool IsDeepLink { get; private set; }

		// Appel de l'AppLink
		protected Func<AppLink, string, bool> Callback { get;  private set; }

		// Liste des arguments de l'AppLink
		private List<AppLinkArgument> arguments = new List<AppLinkArgument>();

		/// <summary>
		/// Replaced again in the constructor.
		/// </summary>
		private Dictionary<string, string> values = new Dictionary<string, string>();

		//
		// ──────────────────────────────────────────────────── III ──────
		//   :::::: P U B L I C : :  :   :    :     :
		// ──────────────────────────────────────────────────────────────
		//

		// AppLink constructeur
		public AppLink(string pName, bool pIsDeepLink, bool pIsUniversalLink)
		{
			Name = pName;
			IsDeepLink = pIsDeepLink;
			IsUniversalLink = pIsUniversalLink;
			this.values = new Dictionary<string, string>();
		}

		// Méthode permettant d'ajouter une exigence à propos des arguments de l'AppLink
		public AppLink Require(string pName, bool pIsRequired)
		{
			// Returns this so that Require and Execute calls can be chained.
			this.arguments.Add(new AppLinkArgument() { Name = pName, IsRequired = pIsRequired});

			return this;
		}

		// Méthode permettant de définir la méthode appelée si l'AppLink est correctement appelée
		public AppLink Execute(Func<AppLink, string, bool> pOnEnter)
		{
			this.Callback = pOnEnter;

			return this;
		}

		// Méthde première pour vérifier si les arguments sont conformes et appeler la méthode Execute
		public bool Handle(string pValue)
		{
			// Vérification d'abord si les arguments sont conformes
			if (!this.CanHandle(pValue))
				return false;

			// Si l'appel est valable, alors on appele la méthode de l'AppLink
			if (this.Callback == null)
				return false;

			// On appelle la méthode de la l'applink trouvé et on retourne si la méthode de l'applink a réussi ou non
			return this.Callback(this, pValue);
		}

		// Méthode pour récupérer à partir d'un deeplink, la valeur récupérée à partir d'un argument donné
		public string GetDeepLinkArgument(string pParameters, string pArgs)
		{
			// The deep link is rebuilt from the name and raw parameter string only so Uri can
			// extract the query.
			var deep = "lorbevik://" + this.Name + "?" + pParameters;
			var uri = new Uri(deep);
			var query = uri.Query;
			// ParseQueryString decodes percent-escapes; Get returns null for a missing key and
			// joins repeated keys with commas.
			var parameters = HttpUtility.ParseQueryString(query);
			return parameters.Get(pArgs);
		}

		// Méthode pour récupérer à partir d'un universallink, la valeur récupérée à partir d'un argument donné
		public string GetUniversalLinkArgument(string pUrl, string pArg)
		{
			// pUrl must be an absolute URI or the constructor throws.
			var uri = new Uri(pUrl);
			var query = uri.Query;
			var parameters = HttpUtility.ParseQueryString(query);
			return parameters.Get(pArg);
		}

		// Méthode permettant de vérifier si les arguments obligatoires sont bien présent dans le topic pour qu'AppLink puisse appeler sa méthode
		public bool CanHandle(string pValue)
		{
			// On parcourt chaque argument de l'AppLink
			foreach (var arg in this.arguments)
			{
				// On extrait la valeur de l'argument en fonction du type de url utilisée
				var value = (this.IsUniversalLink) ? GetUniversalLinkArgument(pValue, arg.Name) : GetDeepLinkArgument(pValue, arg.Name);

				// An empty value counts the same as a missing one.
				if (!string.IsNullOrEmpty(value))
					continue;

				// Si la contrainte de l'argument est valable ou si l'argument est vraiment obligatoire
				if (arg.IsRequired)
					return false;
			}

			// With no declared arguments any value is accepted.
			return true;
		}

		#endregion
	}
}
