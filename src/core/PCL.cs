using core.Enums.Utils;
using core.Events;
using core.Modules;

namespace core
{
	//
	// ──────────────────────────────────────────────────────────── I ──────
	//   :::::: P C L : :  :   :    :     :
	// ──────────────────────────────────────────────────────────────────
	//

	// Coeur de l'application : détient les modules, la plateforme les construit dans son constructeur
	internal abstract class PCL
	{
		#region Modules

		// Les modules restent null tant que la plateforme ne les a pas construits
		public static Logger logger;
		public static Navigation navigation;
		public static Device device;
		public static Storage storage;
		public static Tools tools;
		public static Theme theme;
		public static Localization localization;
		public static Permission permission;
		public static Notification notification;
		public static AppLinks appLinks;
		public static Services.ServiceHandler ServiceHandler;

		// L'instance unique du coeur
		public static PCL Core;

		#endregion

		#region Properties

		// Mode de lancement de l'application, APP_LINK quand elle est ouverte par un lien
		public EAppLaunchMode LaunchMode { get; set; } = EAppLaunchMode.CLASSIC;

		#endregion

		#region Constructor

		// Constructeur du coeur, la sous-classe de la plateforme construit ensuite les modules
		protected PCL()
		{
			Core = this;
		}

		#endregion

		#region Methods

		// Diffuse un évènement à chaque module construit, la navigation le transmet ensuite aux controllers
		public static void FireEvent(Event pEvent)
		{
			foreach (Module lModule in new Module[] { logger, storage, device, theme, localization, tools, permission, notification, appLinks, navigation })
				lModule?.CatchEvent(pEvent);
		}

		// Changement du cycle de vie de l'application (1 reprise, 3 arrêt, 4 destruction)
		public virtual void LifecycleChange(int pCode)
		{
		}

		#endregion
	}
}
