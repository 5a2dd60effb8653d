namespace lorbevik.Droid.Modules
{
    /// <summary>
    /// Localization module.
    /// </summary>
    internal class Localization : core.Modules.Localization
    {
        /// <summary>
        /// Simple constructor.
        /// </summary>
        public Localization(PCL pCore) : base(pCore)
        { }
    }
}
