using System;
using core.Controllers;
using core.Enums.Controllers;
using core.Interfaces.Controllers;
using core.Models;

namespace core.Modules
{
	//
	// ──────────────────────────────────────────────────────────── I ──────
	//   :::::: N A V I G A T I O N : :  :   :    :     :
	// ─────────────────────────────────────────────────────────────────
	//

	// Module Navigation permettant de changer les pages avec des messages en paramètres
	internal abstract class Navigation : Module
	{
		//
		// ──────────────────────────────────────────────────── III ──────
		//   :::::: P U B L I C : :  :   :    :     :
		// ──────────────────────────────────────────────────────────────
		//

		#region Methods

		// Constructeur du module
		public Navigation(PCL pCore) : base(pCore)
		{
		}

		// Méthode finale d'initialisation du module de navigation
		public abstract override void Initialize();

		// Permet de récupérer la vue visible actuellement
		public abstract IView PeekView();

		// Permet de récupérer la vue à partir de son index
		public abstract IView PeekView(int pIndex);

		// Méthode pour supprimer une vue
		public abstract void Pop(Controller pController);

		// Méthode pour supprimer toutes les vues, un pRender à false permet de faire une suppression sans rendu
		public abstract bool PopAll(bool pIsAnimated = true);

		// Méthode de redirection
		public abstract bool Redirect(Controller pController);

		// Méthode retournement à la vue d'Home
		public abstract bool RedirectToHome(Action pCallback);

		// Méthode de navigation
		public abstract bool Push(Controller pController);

		// Méthode de lancement de la chaine de vu
		public abstract bool StartChain(Controller pController);

		// Méthode d'arrêt de la chaine de vue
		public abstract void StopChain(Controller pController, Action pCallback = null);

		// Compte le nombre de vues
		public abstract int ViewsCount();

		// Méthode pour appeler un controller avec un contexte d'invokation
		public virtual bool InvokeFromContext(Context.InvokationContext pContext)
		{
			// The visible view may be absent, so the current controller can be null.
			var controller = this.PeekView()?.GetController();

			// Controllers that need the network are not started while offline, and the current
			// view keeps focus.
			if (pContext.Controller is INetworkConnectivityController && !PCL.tools.HasNetworkConnectivity())
			{
				// The text is shown as written, not translated.
				controller?.GetView().DisplaySnackbar("$No Internet connection");
				return false;
			}
			
			// The current controller loses focus before the next one is initialized.
			controller?.OnLostFocus();

			pContext.Controller.Initialize();

			return true;
		}

		//
		// ──────────────────────────── III.V.VII ──────
		//   :::::: U N I T P A : :  :   :    :     :
		// ──────────────────────────────────────────
		//

		#region Units Tests

		// Naviguer à la page d'accueil
		public abstract bool NavigateToHome();

		// Naviguer au Scanner
		public abstract bool NavigateToScanner();

		// Naviguer à la page des Settings Langue
		public abstract bool NavigateToSettingsLanguage();

		// Naviguer à la page des Settings Gestion enregistrement
		public abstract bool NavigateToSettingsDataManagement();

		// Naviguer à la page des Settings Notifications
		public abstract bool NavigateToSettingsNotifications();

		// Naviguer à la page des fads d'un véhicule
		public abstract bool NavigateToVehicleFads(Vehicle pVehicle);

		// Naviguer à la page des ergs d'un véhicule
		public abstract bool NavigateToVehicleErgs(Vehicle pVehicle);

		#endregion
		#endregion
	}
}
