/*
 * Controller enumerations: home menu tabs, data-management entries, steps of a data update,
 * settings rows, sections and notification items. Their values are implicit, so inserting a member
 * renumbers every member after it.
 */
namespace core.Enums.Controllers
{
    internal enum EHomeMenu
    {
        Vehicles,
        ScannerHistory,
        VehiclesFavorites,
        Settings
    }

    internal enum ESettingsDataManagementItem
    {
        Brands,
        Vehicles,
        Fads,
        Ergs,
        Lorbeviks,
        Scans,
        /// <summary>
        /// A separate entry alongside the individual data kinds.
        /// </summary>
        DeleteAll
    }

    internal enum ESettingsDataUpdateStep
    {
        Initializing,
        Downloading,
        Installing,
        Aborting
    }

    internal enum ESettingsItem
    {
        Innovation,
        Language,
        Notifications,
        DeviceId,
        DeviceThemeDark,
        Storage,
        DataLastUpdate,
        DataUpdate,
        DataManagement,
        Facebook,
        Website,
        Youtube,
        Review,
        Share,
        Privacy,
        TermsAndConditions,
        Support,
        Version
    }

    internal enum ESettingsNotificationItem
    {
        HomeUpdatePopup
    }

    internal enum ESettingsSection
    {
        General,
        Device,
        Data,
        Community,
        About
    }
}
