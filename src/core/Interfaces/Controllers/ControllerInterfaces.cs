/*
 * Contracts between core controllers and platform views. A controller reaches its view through
 * GetView and is told about focus changes and view destruction. The view points back to its core
 * controller through GetController and SetController. Screen-specific interfaces combine IView
 * with toolbar marker interfaces and add their own operations. These cover home tab navigation and
 * the data-update modal, the scanner flashlight, settings data screens, vehicle search, and the
 * walkthrough.
 */
using System;
using core.Interfaces.Navigation;
using core.Interfaces.Popups;

namespace core.Interfaces.Controllers
{
    internal interface IController
    {
        IView GetView();
        bool IsDestroyed { get; }
        void OnViewDestroyed();
        void OnFocus();
        void OnLostFocus();
    }

    internal interface IController<T> : IController where T : IView
    {
        T View { get; }
    }

    internal interface IHomeView : IView, IToolbarHidden, IToolbar
    {
        /// <summary>
        /// The callback is passed so the caller can act after navigation.
        /// </summary>
        void NavigateToPage(int pItemId, Action pOnNavigateCallback = null);
        void ShowScannerFloatingActionButton();
        void HideScannerFloatingActionButton();
        void ShowDataUpdateModal(Action pOnShowCallback, Action pOnHideCallback);
        /// <summary>
        /// Progress is a double here, while ISettingsDataUpdateView.ManageProgress takes an int.
        /// </summary>
        void ManageDataUpdateModalProgress(double pPercentage);
        void ManageDataUpdateModalError(string pTitle, string pMessage);
        void HideDataUpdateModal();
    }

    internal interface IScannerView : IView, IToolbarHidden, IToolbar
    {
        void ToggleFlashLight();
        void StopScanning();
    }

    internal interface ISettingsDataManagementView : IView, IToolbarLarge, IToolbar
    {
        void RefreshElements();
    }

    internal interface ISettingsDataUpdateView : IView, IToolbarLarge, IToolbar
    {
        void ManageUpdateView();
        void ManageProgress(int pPercentage);
    }

    internal interface IVehiclesView : IPagerView, IView, IToolbarHidden, IToolbar
    {
        void ManageSearchEmptyStateView();
        void ManageIndexListView();
        /// <summary>
        /// pFromAppLink defaults to false.
        /// </summary>
        void ManageSearchView(bool pFromAppLink = false);
    }

    internal interface IView
    {
        string TitleValue { get; }
        core.Controllers.Controller GetController();
        void SetController(core.Controllers.Controller pController);
        void Initialize();
        void Reload();
        void SetRemoteDataLoaded();
        void OnThemeChanged();
        void DisplayPopup(IPopup pPopup);
        void DisplaySnackbar(string pText);
        void DisplaySnackbar(string pText, string pActionText, Action pActionCallback);
        void BlockUserInterface();
        void UnblockUserInterface();
        /// <summary>
        /// These overloads take an action code, and unblocking also reports success, which defaults
        /// to true.
        /// </summary>
        void BlockUserInterface(int pAction);
        void UnblockUserInterface(int pAction, bool pSuccess = true);
    }
}
