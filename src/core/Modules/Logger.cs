using System.Diagnostics;
using core.Events;
using core.Interfaces.Controllers;

namespace core.Modules
{
	//
	// ──────────────────────────────────────────────────────────── I ──────
	//   :::::: L O G G E R : :  :   :    :     :
	// ──────────────────────────────────────────────────────────────────
	//

	// Logger pour afficher les messages dans la console si compilant des Sources PCL
	internal class Logger : Module
	{
		#region Constructor

		// Constructeur du Logger
		public Logger(PCL pCore) : base(pCore)
		{
		}

		#endregion

		//
		// ──────────────────────────────────────────────────── III ──────
		//   :::::: P U B L I C : :  :   :    :     :
		// ──────────────────────────────────────────────────────────────
		//

		#region Methods

		// Initialisation du Logger
		public override void Initialize()
		{
		}

		// Méthode d'affichage de log d'erreur dans la console
		[Conditional("DEBUG")]
		public void Error(string pString)
		{
			// Calls to this overload are removed from builds where DEBUG is not defined.
			System.Console.WriteLine($"[E]: {pString}");
		}

		// Méthode d'affichage de log d'information dans la console
		[Conditional("DEBUG")]
		public void Info(string pString)
		{
			System.Console.WriteLine($"[I]: {pString}");
		}

		// Méthode d'affichage de log de débug dans la console
		public void Debug(string pString)
		{
			// Not conditional, so debug output is written in every build.
			System.Console.WriteLine($"[D]: {pString}");
		}

		// Affichage des erreurs avec source
		public void Error(object pSource, string pString)
		{
		}

		// Affichage des informations avec source
		public void Info(object pSource, string pString)
		{
		}

		// Affichage des logs de debug avec source
		public void Debug(object pSource, string pString)
		{
			// The source is not used for a prefix here.
			Debug(pString);
		}
		#endregion

		#region Methods

		// Méthode privé pour ajouter un prefix avant l'affichage avec la source correspondante
		[Conditional("DEBUG")]
		private void AddPrefix(object pSource, ref string pString)
		{
			// Rewrites the message in place through ref; a source with no matching type gets no
			// prefix.
			if (pSource == null) return;

			// Order matters: more specific module types must be tested before interfaces such as
			// IController.
			if (pSource is PCL)
				pString = "(PCL) " + pString;
			else if (pSource is Storage)
				pString = "(Storage) " + pString;
			else if (pSource is Navigation)
				pString = "(Navigation) " + pString;
			else if (pSource is Notification)
				pString = "(Notification) " + pString;
			else if (pSource is Localization)
				pString = "(Localization) " + pString;
			else if (pSource is Tools)
				pString = "(Tools) " + pString;
			else if (pSource is Device)
				pString = "(Device) " + pString;
			else if (pSource is Logger)
				pString = "(Logger) " + pString;
			else if (pSource is IController)
				pString = "(Controller/" + pSource.GetType().Name + ") " + pString;
			else if (pSource is IView)
				pString = "(View/" + pSource.GetType().Name + ") " + pString;
		}

		#endregion
	}
}
