namespace core.Utils
{
	//
	// ──────────────────────────────────────────────────────────── I ──────
	//   :::::: A P P   L I N K   A R G U M E N T : :  :   :    :     :
	// ─────────────────────────────────────────────────────────────────
	//

	// Représentation d'un argument dans un AppLink avec des options de configuration
	public class AppLinkArgument
    {
        #region Methods

        // Nom de l'argument
        public string Name { get; set; }

        // Appel de l'argument est obigatoire
        public bool IsRequired { get; set; }

        #endregion
    }
}
