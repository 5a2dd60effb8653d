using core.Controllers;

namespace core.Events
{
    /// <summary>
    /// Gives the focus to the named controller only.
    /// </summary>
    internal class ControllerFocusEvent : Event
    {
        public Controller Controller { get; private set; }

        public ControllerFocusEvent(Controller pController)
        {
            Controller = pController;
        }
    }

    /// <summary>
    /// The user switched between the light and dark themes.
    /// </summary>
    internal class DeviceThemeChangedEvent : Event
    {
    }

    /// <summary>
    /// Stored business data was deleted from the data-management screen.
    /// </summary>
    internal class DataManagedEvent : Event
    {
    }

    /// <summary>
    /// The user asked for a data update.
    /// </summary>
    internal class DataUpdateEvent : Event
    {
    }

    /// <summary>
    /// A data update was installed.
    /// </summary>
    internal class DataUpdatedEvent : Event
    {
    }

    /// <summary>
    /// The application language changed.
    /// </summary>
    internal class LanguageChangedEvent : Event
    {
    }

    /// <summary>
    /// A scan was added to the history.
    /// </summary>
    internal class ScanAddedEvent : Event
    {
    }

    /// <summary>
    /// A vehicle was added to the favourites from a vehicles list.
    /// </summary>
    internal class VehicleFavoriteAddedEvent : Event
    {
    }

    /// <summary>
    /// A vehicle was removed from the favourites from a vehicles list.
    /// </summary>
    internal class VehicleFavoriteDeletedEvent : Event
    {
    }

    /// <summary>
    /// A vehicle was removed from the favourites from the favourites list.
    /// </summary>
    internal class VehicleFavoriteFromVehicleFavoriteDeletedEvent : Event
    {
    }
}
