/*
 * Contracts of the remaining screens. The controller interfaces mark each core controller; the
 * view interfaces combine IView with the toolbar markers of their screen.
 */
using core.Interfaces.Navigation;

namespace core.Interfaces.Controllers
{
    internal interface IHomeController : IController
    {
    }

    internal interface IScannerController : IController
    {
    }

    internal interface IScannerHistoryController : IController
    {
    }

    internal interface ISettingsController : IController
    {
    }

    internal interface ISettingsDataManagementController : IController
    {
    }

    internal interface ISettingsLanguageController : IController
    {
    }

    internal interface ISettingsNotificationController : IController
    {
    }

    internal interface IVehicleErgsController : IController
    {
    }

    internal interface IVehicleFadsController : IController
    {
    }

    internal interface IVehiclesController : IController
    {
    }

    internal interface IVehiclesFavoritesController : IController
    {
    }

    /// <summary>
    /// A controller carrying this marker is not started while the device is offline.
    /// </summary>
    internal interface INetworkConnectivityController : IController
    {
    }

    internal interface IScannerHistoryView : IView
    {
    }

    internal interface ISettingsView : IPagerView, IView, IToolbarHidden, IToolbar
    {
    }

    internal interface ISettingsLanguageView : IView, IToolbarLarge, IToolbar
    {
    }

    internal interface ISettingsNotificationView : IView, IToolbarLarge, IToolbar
    {
    }

    internal interface IVehicleFadsView : IView, IToolbar
    {
    }

    internal interface IVehicleErgsView : IView, IToolbar
    {
    }

    internal interface IVehiclesFavoritesView : IView
    {
    }
}
