using System;
using System.Collections.Generic;
using core.Models;
using core.Events;
using core.Utils;

namespace core.Modules
{
	//
	// ──────────────────────────────────────────────────────────── I ──────
	//   :::::: L O C A L I Z A T I O N : :  :   :    :     :
	// ─────────────────────────────────────────────────────────────────
	//

	// Module de localisation pour permettre de récupérer les chaines de traduction dans la langue de l'utilisateur
	internal abstract class Localization : Module
	{
		#region Constants

		// Traduction automatique
		public const string AUTO = "AUTO";

		// Anglais
		public const string EN = "EN";

		// Français
		public const string FR = "FR";

		// Allemand
		public const string DE = "DE";

		// Espagnol
		public const string ES = "ES";

		#endregion

		#region Fields

		// Dictionnaire contenant les localisations avec en Key la Key de la localisation est en Value le String correspondant à la langue choisie
		private Dictionary<string, string> localizations;

		#endregion

		#region Properties

		// Liste des langues disponibles dans l'application
		public static List<string> Languages
		{
			// A new list is built on each read, so callers cannot change the shared set.
			get
			{
				// Liste des langues disponibles
				return new List<string>
				{
					Localization.AUTO,
					Localization.EN,
					Localization.FR,
					Localization.DE,
					Localization.ES,
				};
			}
		}

		// Accéder à la langue courante de l'application
		public string CurrentLanguage { get; private set; }

		// Version de la localization
		public long LocalizationVersion { get => PCL.storage.GetLongValue("LOCALIZATION_VERSION_KEY"); set => PCL.storage.SetLongValue("LOCALIZATION_VERSION_KEY", value); }

		#endregion

		#region Constructor

		// Constructeur du module de localisation
		public Localization(PCL pCore) : base(pCore)
		{
		}

		#endregion

		//
		// ──────────────────────────────────────────────────── III ──────
		//   :::::: P U B L I C : :  :   :    :     :
		// ──────────────────────────────────────────────────────────────
		//

		#region Public Methods

		// Fonction d'initialisation du module de localisation
		public override void Initialize()
		{
			// Copie du module de localisation dans le répertoire de stockage
			if (PCL.storage.CopyFileToStorage("localization.sqlite", this.NeedLocalizationUpdate()))
			{
				// After a fresh copy the stored version is reset so the copied file's dates set it
				// again.
				LocalizationVersion = 0L;
				PCL.storage.SetBooleanValue("LOCALIZATION_VERSION_4_FORCE_UPDATE_KEY", false);
			}

			// Chargement du dictionnaire chaine de caractère en mémoire dans la langue courante avec la langue courante
			InitializeDatabase(EvaluateCurrentLanguage());
		}

		// Chargement des chaines de traduction de la langue donnée dans le dictionnaire en mémoire
		private bool InitializeDatabase(string pLanguage)
		{
			// Opened and closed around each load, so the dictionary is the only data kept in
			// memory.
			var database = PCL.storage.OpenDatabase("localization.sqlite", false);
			if (database == null)
				return false;

			try
			{
				// A new dictionary replaces the old one; if loading fails midway, translations
				// stay partly loaded.
				this.localizations = new Dictionary<string, string>();
				var entries = database.Query<core.Models.Localization>("SELECT * FROM LOCALIZATIONS");
				long latestVersion = LocalizationVersion;

				foreach (var l in entries)
				{
					string value = null;
					// AUTO is not handled here and would be logged as unknown; callers pass a
					// resolved language.
					switch (pLanguage)
					{
						case Localization.FR:
							value = l.Fr;
							break;
						case Localization.EN:
							value = l.En;
							break;
						case Localization.DE:
							value = l.De;
							break;
						case Localization.ES:
							value = l.Es;
							break;
						default:
							PCL.logger.Error(this, $"Unknown language ({pLanguage}) for localization.");
							return false;
					}

					// A duplicate key in the table throws, which ends the load in the catch block.
					this.localizations.Add(l.Key, value);

					// La version correspond à la date de mise à jour la plus récente
					if (l.UpdatedAt.ToUnixTimestamp() > latestVersion)
						latestVersion = l.UpdatedAt.ToUnixTimestamp();
				}

				PCL.logger.Info(this, $"Loaded ({this.localizations.Count}) entries in ({pLanguage}) into localization dictionnary.");

				// The stored version only ever increases.
				if (latestVersion > LocalizationVersion)
					LocalizationVersion = latestVersion;
			}
			catch (Exception e)
			{
				PCL.logger.Error(this, $"Exception ({e.Message}) during localization database initialization.");
				database.Close();
				return false;
			}

			database.Close();

			return true;
		}

		// Méthode pour mettre à jour les chaines de traduction de l'application
		public bool UpdateLocalizations(List<core.Models.Localization> pLocalizations)
		{
			var database = PCL.storage.OpenDatabase("localization.sqlite", false);
			if (database == null)
				return false;

			// Compared against Unix timestamps below, the scale loading stores the version in.
			long latestVersion = LocalizationVersion;

			try
			{
				database.BeginTransaction();

				foreach (var l in pLocalizations)
				{
					// Entries without a key are skipped rather than stopping the whole batch.
					if (l == null || l.Key == null)
						continue;

					// Les traductions dont la date de mise à jour est supérieur à la version sont mises à jour
					if (l.UpdatedAt.ToUnixTimestamp() > latestVersion)
					{
						// Delete then insert acts as an upsert by key inside one transaction.
						database.Execute("DELETE FROM LOCALIZATIONS WHERE key = ?", l.Key);
						// Column order must match the table: key, FR, DE, EN, ES, date, the date in
						// the ticks that loading reads.
						database.Execute("INSERT INTO LOCALIZATIONS VALUES (?, ?, ?, ?, ?, ?)", l.Key, l.Fr, l.De, l.En, l.Es, l.UpdatedAt.Ticks);
					}
				}

				database.Commit();
			}
			catch (Exception e)
			{
				PCL.logger.Error(this, $"Exception during update of localizations: {e.Message}");
				// On error no partial changes are kept, and the dictionary stays as it was.
				database.Rollback();
				database.Close();
				return false;
			}

			database.Close();

			// Reloads the dictionary from the database.
			return InitializeDatabase(CurrentLanguage);
		}

		// Méthode de vérification si la localisation a besoin d'être mise à jour
		private bool NeedLocalizationUpdate()
		{
			return PCL.storage.GetBooleanValue("LOCALIZATION_VERSION_4_FORCE_UPDATE_KEY") == true;
		}

		// Evaluation de la langue à utiliser, cache un résultat précédemment calculé si existe
		public string EvaluateCurrentLanguage()
		{
			// Once set, the result is cached for the life of the module.
			if (!string.IsNullOrEmpty(CurrentLanguage))
				return CurrentLanguage;

			// A stored user choice wins over the device language, which wins over EN.
			var languageKey = this.GetLanguageKey();
			if (this.IsLanguageKeyValid(languageKey))
				return CurrentLanguage = languageKey;

			var deviceLanguage = PCL.device.GetLanguage();
			if (this.IsLanguageKeyValid(deviceLanguage))
				return CurrentLanguage = deviceLanguage;

			// Puis on retourne EN par défaut
			return CurrentLanguage = Localization.EN;
		}

		// Méthode de traduction d'une clé de traduction
		public string Translate(string pKey)
		{
			if (pKey == null)
			{
				PCL.logger.Error(this, "Received <null> Key for translation");
				// A null key gives a visible marker, while an empty or unknown key returns the key
				// itself.
				return "[???]";
			}

			if (pKey == string.Empty)
			{
				PCL.logger.Error(this, "Received empty Key for translation");
				return pKey;
			}

			// Throws if called before any load has created the dictionary.
			if (!this.localizations.ContainsKey(pKey))
			{
				PCL.logger.Error(this, $"Could not translate ({pKey}), not in dictionary");
				return pKey;
			}

			return this.localizations[pKey];
		}

		// Méthode pour savoir si la chaine de caractère correspond à une langue accessible
		private bool IsLanguageKeyValid(string pLanguage)
		{
			if (pLanguage == null)
				return false;

			// AUTO is not accepted as a stored language.
			if (pLanguage == Localization.EN || pLanguage == Localization.FR || pLanguage == Localization.ES || pLanguage == Localization.DE)
				return true;

			return false;
		}

		// Méthode pour changer la langue de l'application
		public Tuple<bool, string> SetLanguageKey(string pLanguage)
		{
			// Checked against the stored key, not CurrentLanguage, so re-selecting a device
			// language still counts as a change.
			if (!this.IsLanguageKeyValid(pLanguage))
				return new Tuple<bool, string>(false, "LocalizationSetLanguageKeyNotValid".Translate());

			// On vérifie si c'est la même langue que la langue courante
			if (pLanguage.Equals(this.GetLanguageKey()))
				return new Tuple<bool, string>(false, "LocalizationSetLanguageKeyAlreadySet".Translate());

			this.CurrentLanguage = pLanguage;

			// La clé de langue sauvegardé dans l'application est différente de la nouvelle langue, on met à jour
			PCL.storage.SetStringValue("LANGUAGE_KEY", pLanguage);
			// On charge les chaine de caractères dans le dictionnaire dans la nouvelle langue
			this.InitializeDatabase(pLanguage);

			// The success message key ends with the language code, e.g.
			// "LocalizationSetLanguageKeySuccessFR".
			return new Tuple<bool, string>(true, $"LocalizationSetLanguageKeySuccess{GetLanguageKey()}".Translate());
		}

		// Réinitialise la langue de l'appareil, sera alors en fonction de la langue de l'appareil au démarrage de l'application
		public Tuple<bool, string> ResetLanguageKey()
		{
			// Fails when no valid stored choice exists, meaning nothing needs resetting.
			if (!this.IsLanguageKeyValid(GetLanguageKey()))
				return new Tuple<bool, string>(false, "LocalizationSetLanguageKeyAlreadySet".Translate());

			// Only the stored choice is removed; CurrentLanguage and the loaded strings stay
			// unchanged until restart.
			PCL.storage.DeleteStringValue("LANGUAGE_KEY");

			return new Tuple<bool, string>(true, "LocalizationSetLanguageKeyResetSuccess".Translate());
		}

		// Méthode pour obtenir la langue de l'application
		public string GetLanguageKey()
		{
			return PCL.storage.GetStringValue("LANGUAGE_KEY");
		}
		#endregion
	}
}
