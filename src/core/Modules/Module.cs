using core.Events;

namespace core.Modules
{
	//
	// ──────────────────────────────────────────────────────────── I ──────
	//   :::::: M O D U L E : :  :   :    :     :
	// ──────────────────────────────────────────────────────────────────
	//

	// Base de tous les modules de l'application
	internal abstract class Module
	{
		#region Properties

		// Une propriété pour que tous les modules puissent avoir accès au coeur de l'application, PCL
		public PCL Core;

		#endregion

		#region Constructors

		// Constructeur de base d'un module
		public Module(PCL pCore)
		{
			// Core is set before PostConstruct, so overrides can use it.
			this.Core = pCore;

			// Runs from the base constructor, before the subclass constructor body, so subclass
			// fields are not yet set there.
			this.PostConstruct();
		}

		#endregion

		//
		// ──────────────────────────────────────────────────── III ──────
		//   :::::: P U B L I C : :  :   :    :     :
		// ──────────────────────────────────────────────────────────────
		//

		#region Public Methods

		// Méthode avec initialisation automatique post constructeur, pas besoin d'ajouter base.PostConstruct() sur toutes les définitions des classes filles
		public virtual void PostConstruct()
		{
			// The logger may not exist yet while the modules are being built.
			if (PCL.logger != null)
				PCL.logger.Info(this, "Module initialization ...");
		}

		// Méthode définitive abstraite d'initialisation du module
		public abstract void Initialize();

		// Méthode définitive servant à capter les utilisations d'évènements dans la solution
		public virtual void CatchEvent(Event pEvent)
		{
		}

		#endregion
	}
}
