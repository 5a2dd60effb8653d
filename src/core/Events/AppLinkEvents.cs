namespace core.Events
{
    /// <summary>
    /// An app link opens the scanner.
    /// </summary>
    internal class AppLinkScannerEvent : Event
    {
    }

    /// <summary>
    /// An app link opens the vehicles search; the arguments are the raw query values, absent or
    /// not numeric ones give a null energy or year and an empty model.
    /// </summary>
    internal class AppLinkVehiclesSearchEvent : Event
    {
        public string Model { get; private set; }
        public int? Energy { get; private set; }
        public int? MinYear { get; private set; }

        public AppLinkVehiclesSearchEvent(string pModel, string pEnergy, string pMinYear)
        {
            Model = pModel ?? string.Empty;
            Energy = int.TryParse(pEnergy, out int lEnergy) ? lEnergy : (int?)null;
            MinYear = int.TryParse(pMinYear, out int lMinYear) ? lMinYear : (int?)null;
        }
    }

    /// <summary>
    /// An app link opens the vehicle of an lorbevik reference.
    /// </summary>
    internal class AppLinkLorbevikEvent : Event
    {
        public string Reference { get; private set; }

        public AppLinkLorbevikEvent(string pReference)
        {
            Reference = pReference;
        }
    }

    /// <summary>
    /// A configuration link of an lorbevik reference; ConfigurationUrl is the whole link.
    /// </summary>
    internal class AppLinkLorbevikConfigurationEvent : Event
    {
        public string ConfigurationUrl { get; private set; }
        public string Reference { get; private set; }

        public AppLinkLorbevikConfigurationEvent(string pUrl, string pReference)
        {
            ConfigurationUrl = pUrl;
            Reference = pReference;
        }
    }

    /// <summary>
    /// An app link opens a vehicle; an absent or not numeric id gives 0, which matches no vehicle.
    /// </summary>
    internal class AppLinkVehicleEvent : Event
    {
        public int Id { get; private set; }

        public AppLinkVehicleEvent(string pId)
        {
            int.TryParse(pId, out int lId);
            Id = lId;
        }
    }
}
