/*
 * Builds and refreshes the flat row list of the main settings screen. Rows are grouped under
 * SettingsSection headers; IsTopSection and IsBottomSection mark where each group starts and ends,
 * and SettingsStub closes the list. BuildSettingsElements reads stored flags, the device id, the
 * last update date and the app version once per build, so the list shows new values only after
 * Reload. Reload runs on language, data update and data management events. Link and contact rows
 * try the platform action, falling back to the browser where one is given, and show a snackbar
 * when nothing opens.
 */
using System;
using System.Collections.Generic;
using core.Enums.Controllers;
using core.Enums.Utils;
using core.Events;
using core.Interfaces.Controllers;
using core.Utils;

namespace core.Controllers.Settings {
    internal abstract class SettingsController : Controller<ISettingsView>, ISettingsController {
        /// <summary>
        /// Replaced as a whole on each build, so a view must read it again after Reload.
        /// </summary>
        public List<SettingsElement> Elements;

        public SettingsController(IView pView): base(pView){
        }

        public override void Initialize() {
            base.Initialize();
            BuildSettingsElements();
        }

        public void Reload(){
            BuildSettingsElements();
            this.View.Reload();
        }

        private void BuildSettingsElements(){
            // Read once per build; it sets both the button's enabled state and its description
            // text.
            var updateIsAvailable = PCL.storage.GetBooleanValue("UPDATE_AVAILABLE_KEY").Value;
            var dataUpdateAvailableText = updateIsAvailable ? "SettingsItemDataUpdateAvailable".Translate() : "SettingsItemDataUpdateNotAvailable".Translate();
            // Section ids (0 to 4) and item ids share one numbering space, so the image row and
            // the first section both have id 0 and an id alone does not tell rows apart across
            // types.
            this.Elements = new List<SettingsElement> {
                new SettingsImageDescriptionItem(0, "SettingsInnovationDescription".Translate(), EImage.Image_Innovation, PCL.theme.SettingsImageInnovationPrimaryColor, false, null, pIsTopSection: true, pIsBottomSection: true),

                new SettingsSection(0, ESettingsSection.General.I18n()),
                new SettingsNavigationDescriptionItem(1, ESettingsItem.Language.I18n(), $"Localization{PCL.localization.EvaluateCurrentLanguage()}".Translate(), true, pOnClick: () => PCL.navigation.NavigateToSettingsLanguage()),
                new SettingsNavigationItem(2, ESettingsItem.Notifications.I18n(), true, pOnClick: () => PCL.navigation.NavigateToSettingsNotifications(), pIsTopSection: false, pIsBottomSection: true),
                
                new SettingsSection(1, ESettingsSection.Device.I18n()),
                new SettingsDescriptionItem(3, ESettingsItem.DeviceId.I18n(), PCL.device.GetId(), false),
                new SettingsSwitchItem(4, ESettingsItem.DeviceThemeDark.I18n(), true, pOnClick: null, pOnSwitchChanged: (pValue) => {
                    // The value is stored before the event is fired, so listeners read the new
                    // theme flag.
                    PCL.storage.SetBooleanValue("DEVICE_THEME_DARK_KEY", pValue);
                    PCL.FireEvent(new DeviceThemeChangedEvent());
                }, pIsSwitched: PCL.storage.GetBooleanValue("DEVICE_THEME_DARK_KEY").Value, pIsTopSection: false, pIsBottomSection: true),

                new SettingsSection(2, ESettingsSection.Data.I18n()),
                new SettingsDescriptionItem(6, ESettingsItem.DataLastUpdate.I18n(), PCL.storage.GetLastUpdateDate().ToString("yyyy-MM-dd HH:mm:ss"), false),
                new SettingsButtonItem(7, ESettingsItem.DataUpdate.I18n(), dataUpdateAvailableText, "SettingsItemDataUpdateButtonText".Translate(), updateIsAvailable, pOnButtonClick: () => PCL.FireEvent(new DataUpdateEvent())),
                new SettingsNavigationItem(8, ESettingsItem.DataManagement.I18n(), true, pOnClick: () => PCL.navigation.NavigateToSettingsDataManagement(), pIsTopSection: false, pIsBottomSection: true),

                new SettingsSection(3, ESettingsSection.Community.I18n()),
                new SettingsNavigationItem(9, ESettingsItem.Facebook.I18n(), true, pOnClick: () => OnFacebookClick()),
                new SettingsNavigationItem(10, ESettingsItem.Website.I18n(), true, pOnClick: () => OnWebsiteClick()),
                new SettingsNavigationItem(11, ESettingsItem.Youtube.I18n(), true, pOnClick: () => OnYoutubeClick(), pIsTopSection: false, pIsBottomSection: true),

                new SettingsSection(4, ESettingsSection.About.I18n()),
                new SettingsNavigationItem(12, ESettingsItem.Review.I18n(), true, pOnClick: () => OnReviewClick()),
                new SettingsNavigationItem(13, ESettingsItem.Share.I18n(), true, pOnClick: () => OnShareClick()),
                new SettingsNavigationItem(14, ESettingsItem.Privacy.I18n(), true, pOnClick: () => OnPrivacyClick()),
                new SettingsNavigationItem(15, ESettingsItem.TermsAndConditions.I18n(), true),
                new SettingsDescriptionItem(16, ESettingsItem.Support.I18n(), "support@app.example", true, pOnClick: () => OnSupportClick()),
                new SettingsDescriptionItem(17, ESettingsItem.Version.I18n(), PCL.tools.GetApplicationVersion(), false, pOnClick: null, pIsTopSection: false, pIsBottomSection: true),

                new SettingsStub()
            };
        }

        private bool OnWebsiteClick(){
            // Returns false after showing the snackbar when no browser opens; the row's click
            // lambda ignores the returned value.
            if(!PCL.device.OpenBrowser("http://www.app.example/")){
                this.View.DisplaySnackbar("SettingsBrowserUnavailable".Translate());
                return false;
            }
            return true;
        }
        
        private bool OnFacebookClick(){
            // The app is tried first and the browser second, and the snackbar appears only when
            // both fail.
            if(!PCL.device.OpenFacebook(PCL.device.GetFacebookUrl())){
                if(!PCL.device.OpenBrowser("https://www.facebook.com/example-page")){
                    this.View.DisplaySnackbar("SettingsFacebookUnavailable".Translate());
                    return false;
                }
            }
            return true;
        }

        private bool OnYoutubeClick(){
            if(!PCL.device.OpenYoutube(PCL.device.GetYoutubeUrl())){
                if(!PCL.device.OpenBrowser("https://www.youtube.com/channel/example-channel")){
                    this.View.DisplaySnackbar("SettingsYoutubeUnavailable".Translate());
                    return false;
                }
            }
            return true;
        }

        private bool OnShareClick(){
            // The store URL replaces the "STORE" placeholder in the shared description.
            if(!PCL.device.OpenShare("SettingsShareTitle".Translate(), "SettingsShareDescription".Translate("STORE", PCL.device.GetStoreUrl()))){
                this.View.DisplaySnackbar("SettingsShareUnavailable".Translate());
                return false;
            }
            return true;
        }

        private bool OnReviewClick(){
            if(!PCL.device.OpenStore(PCL.device.GetStoreUrl())){
                this.View.DisplaySnackbar("SettingsReviewUnavailable".Translate());
                return false;
            }
            return true;
        }

        private bool OnPrivacyClick(){
            if(!PCL.device.OpenBrowser(PCL.device.GetPrivacyPolicyUrl())){
                this.View.DisplaySnackbar("SettingsBrowserUnavailable".Translate());
                return false;
            }
            return true;
        }

        private bool OnSupportClick(){
            // Opens a mail draft to both addresses with a translated subject and an empty body.
            if(!PCL.device.OpenEmail(new string[] { "support@app.example", "info@app.example" }, "SettingsSupportEmailTitle".Translate(), string.Empty)){
                this.View.DisplaySnackbar("SettingsSupportEmailUnavailable".Translate());
                return false;
            }
            return true;
        }

        public override void CatchEvent(Event pEvent) {
            base.CatchEvent(pEvent);
            // A theme change is not handled here; the switch state is read again only when the
            // list is rebuilt.
            if(pEvent is LanguageChangedEvent || pEvent is DataUpdatedEvent || pEvent is DataManagedEvent){
                Reload();
            }
        }
    }
}
