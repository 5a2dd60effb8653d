using core.Events;

namespace core.Modules
{
	//
	// ──────────────────────────────────────────────────────────── I ──────
	//   :::::: D E V I C E : :  :   :    :     :
	// ──────────────────────────────────────────────────────────────────
	//

	// Module device permettant de récupérer les informations sur l'appareil de l'utilisateur
	internal abstract class Device : Module
	{
		#region Fields

		// La hauteur de l'appareil
		public int Height;

		// La largeur de l'appareil
		public int Width;

		// Défini si l'appareil est une tablette
		public bool IsTablet;

		// Défini si l'appareil est ue téléphone
		public bool IsPhone;

		#endregion

		#region Constructor

		// Constructeur du module Device
		public Device(PCL pCore) : base(pCore)
		{
		}

		#endregion

		//
		// ──────────────────────────────────────────────────── III ──────
		//   :::::: P U B L I C : :  :   :    :     :
		// ──────────────────────────────────────────────────────────────
		//

		#region Methods

		// Initialisation du module Device, lance l'observeur du clavier
		public override void Initialize()
		{
			// Subclasses that override Initialize must call this too, or the keyboard is never
			// observed.
			RegisterKeyboardObserver();
		}

		// Méthode permettant de récupérer la hauteur de la page de l'appareil
		public abstract int GetHeight();

		// Méthode permettant de récupérer la largeur de la page de l'appareil
		public abstract int GetWidth();

		// Méthode permettant de récupérer la densité de l'écran de l'appareil
		public abstract int GetDensity();

		// Méthode permettant de récupérer le langage inscrit sur l'appareil
		public abstract string GetLanguage();

		// Méthode permettant de récupérer le modèle exact inscrit sur l'appareil
		public abstract string GetModel();

		// Méthode permettant de récupérer la platform de l'appareil
		public abstract string GetPlatform();

		// Méthode permettant de récupérer la version de la plateforme de l'appareil
		public abstract string GetPlatformVersion();

		// Méthode permettant de récupérer l'identifiant de l'appareil
		public string GetId() => PCL.storage.GetStringValue("DEVICE_NAME_KEY");

		// Méthode permettant de récupérer l'URL vers l'App Store/Google Play Store
		public abstract string GetStoreUrl();

		// Obtenir l'url vers la vidéo youtube de LorbeVik
		public abstract string GetYoutubeUrl();

		// Obtenir l'url vers la page Facebook de LorbeVik
		public abstract string GetFacebookUrl();

		// Obtenir l'url vers la politique de confidentialité de LorbeVik
		public abstract string GetPrivacyPolicyUrl();

		// Ouvrir la boite mail avec pour destinataire, le sujet et le message déjà pré-entré
		public abstract bool OpenEmail(string[] pRecipients, string pSubject, string pContent);

		// Ouvrir un lien avec le navigateur internet de l'utilisateur
		public abstract bool OpenBrowser(string pUrl);

		// Ouvre le lien web de Youtube, ouvre directement l'application si installé
		public abstract bool OpenYoutube(string pUrl);

		// Ouvre le lien web de Facebook, ouvre directement l'application si installé
		public abstract bool OpenFacebook(string pUrl);

		// Ouvre le lien web du store de l'OS de l'utilisateur
		public abstract bool OpenStore(string pUrl);

		// Ouvre le partage du système de l'application
		public abstract bool OpenShare(string pTitle, string pDescription);

		// Ouvre les paramètres de l'application
		public abstract bool OpenSettings();

		// Méthode abstraite pour lancer l'observeur du clavier
		public abstract void RegisterKeyboardObserver();

		// Méthode abstraite pour arrêter le wathcing du clavier
		public abstract void UnregisterKeyboardObserver();

		// Méthode abstraite pour vérifier si le clavier de l'utilisateur est ouvert ou non
		public abstract bool IsKeyboardOpen();

		// Méthode pour afficher l'indicateur de réseau
		public abstract void ShowNetworkIndicator();

		// Méthode pour cacher l'indicateur de réseau
		public abstract void HideNetworkIndicator();

		#endregion
	}
}
