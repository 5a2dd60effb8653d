/*
 * Runs the language picker and holds the settings row classes shared by the settings screens. The
 * picker lists one radio row per entry of Modules.Localization.Languages, placed between two
 * stubs, with the stored language key checked. A tap opens a confirmation popup whose texts are in
 * the chosen language. Confirming sets the key, clears the business database, fires
 * LanguageChangedEvent and rebuilds the rows, with the UI blocked throughout. The row classes
 * extend SettingsElement, which carries the id, title, enabled state, click action and
 * section-edge flags every row needs.
 */
using System;
using System.Collections.Generic;
using core.Enums.Controllers;
using core.Events;
using core.Interfaces.Controllers;
using core.Popups;
using core.Utils;

namespace core.Controllers.Settings {
    internal class SettingsLanguageController : Controller<ISettingsLanguageView>, ISettingsLanguageController {
        private SettingsLanguageUpdatePopup settingsLanguageUpdatePopup;

        private string selectedLanguage;
        private List<string> languages;

        public List<SettingsElement> Elements { get; private set; }

        public SettingsLanguageController(IView pView): base(pView){
            // The language list is taken once, at construction, and the row indexes rely on it
            // staying the same.
            this.languages = Modules.Localization.Languages;
            BuildSettingsElements();
        }

        private void BuildSettingsElements(){
            // A null key means no language was chosen, which checks the "AUTO" row.
            this.selectedLanguage = PCL.localization.GetLanguageKey();
            this.Elements = new List<SettingsElement>();

            // This leading stub puts the radio row for language i at index i + 1, which
            // SetUserLanguage relies on.
            this.Elements.Add(new SettingsStub());
            for(int i = 0; i < this.languages.Count; i++) {
                // The copy gives each lambda its own index; capturing i itself would make every
                // row see the loop's final value.
                var position = i;
                // Example: with languages AUTO, EN, FR and key "FR", only row 2 is checked, row 0
                // is the top edge and row 2 the bottom edge.
                this.Elements.Add(new SettingsRadioItem(i, ("Localization" + this.languages[i]).Translate(), true, pOnClick: () => SetUserLanguage(position), pIsChecked: this.languages[i] == this.selectedLanguage || (this.selectedLanguage == null && this.languages[i] == "AUTO"), pIsTopSection: i == 0, pIsBottomSection: i == this.languages.Count - 1));
            }
            this.Elements.Add(new SettingsStub());
        }

        private void SetUserLanguage(int pPosition){
            // The row at pPosition + 1 has ID pPosition, so this tests whether the tapped row is
            // AUTO; if so, "EN" is used for both the popup texts and the saved key.
            var language = this.Elements[pPosition + 1].ID == this.languages.IndexOf("AUTO") ? "EN" : this.languages[pPosition];
            this.settingsLanguageUpdatePopup = new SettingsLanguageUpdatePopup(pOnConfirm: () => OnUpdateLanguage(language)) {
                Title = $"SettingsLanguageUpdatePopupTitle{language}".Translate(),
                Description = $"SettingsLanguageUpdatePopupDescription{language}".Translate(),
                FirstAction = $"SettingsLanguageUpdatePopupFirstAction{language}".Translate(),
                SecondAction = $"SettingsLanguageUpdatePopupSecondAction{language}".Translate(),
            };

            // Nothing changes until the popup is confirmed.
            View.DisplayPopup(this.settingsLanguageUpdatePopup);
        }

        private void OnUpdateLanguage(string pLanguage){
            PCL.tools.RunOnUIThread(() => {
                this.View.BlockUserInterface();
                var result = PCL.localization.SetLanguageKey(pLanguage);
                if(result.Item1){
                    // The database is cleared only after the key is accepted; if clearing fails,
                    // the new key stays set but no event is fired and the rows are not rebuilt.
                    var deleted = PCL.storage.ClearBusinessDatabase();
                    if(deleted){ 
                        PCL.FireEvent(new LanguageChangedEvent());
                        BuildSettingsElements();
                        this.View.Reload();
                    }
                    else{
                        this.View.DisplaySnackbar("SettingsDataManagementDeleteActionError".Translate());
                    }
                }
                else{
                    // Item2 carries the message to show when the key is refused.
                    this.View.DisplaySnackbar(result.Item2);
                }
                // Reached after each of the three branches, so the UI is unblocked in every case.
                this.View.UnblockUserInterface();
            });
        }
    }



    /// <summary>
    /// Row with a text under its title; in the third constructor pIsBottomSection defaults to
    /// false.
    /// </summary>
    internal class SettingsDescriptionItem : SettingsItem {
        public string Description {get; set;}

        public SettingsDescriptionItem(int pID, string pTitle, string pDescription, bool pEnabled): base(pID, pTitle, pEnabled) {
            this.Description = pDescription;
        }

        public SettingsDescriptionItem(int pID, string pTitle, string pDescription, bool pEnabled, Action pOnClick): base(pID, pTitle, pEnabled, pOnClick) {
            this.Description = pDescription;
        }

        public SettingsDescriptionItem(int pID, string pTitle, string pDescription, bool pEnabled, Action pOnClick, bool pIsTopSection, bool pIsBottomSection = false): base(pID, pTitle, pEnabled, pOnClick, pIsTopSection, pIsBottomSection) {
            this.Description = pDescription;
        }
    }



    /// <summary>
    /// Base of every settings row; with no click action or section flags given, OnClick is null and
    /// both edge flags are false.
    /// </summary>
    internal class SettingsElement {
        public int ID { get; set; }
        public string Title { get; set; }
        public bool Enabled { get; set; }
        public bool IsTopSection { get; set; }
        public bool IsBottomSection { get; set; }
        public Action OnClick { get; set; }

        public SettingsElement(int pID, string pTitle, bool pEnabled, Action pOnClick = null, bool pIsTopSection = false, bool pIsBottomSection = false){
            this.ID = pID;
            this.Title = pTitle;
            this.Enabled = pEnabled;
            this.OnClick = pOnClick;
            this.IsTopSection = pIsTopSection;
            this.IsBottomSection = pIsBottomSection;
        }
    }



    internal class SettingsItem : SettingsElement {
        
        public SettingsItem(int pID, string pTitle, bool pEnabled) : base(pID, pTitle, pEnabled){ }

        public SettingsItem(int pID, string pTitle, bool pEnabled, Action pOnClick) : base(pID, pTitle, pEnabled, pOnClick){ }

        public SettingsItem(int pID, string pTitle, bool pEnabled, Action pOnClick, bool pIsTopSection, bool pIsBottomSection) : base(pID, pTitle, pEnabled, pOnClick, pIsTopSection, pIsBottomSection) { }
    }

    internal class SettingsNavigationDescriptionItem : SettingsNavigationItem {
        public string Description {get; set;}

        public SettingsNavigationDescriptionItem(int pID, string pTitle, string pDescription, bool pEnabled): base(pID, pTitle, pEnabled) {
            this.Description = pDescription;
        }

        public SettingsNavigationDescriptionItem(int pID, string pTitle, string pDescription, bool pEnabled, Action pOnClick): base(pID, pTitle, pEnabled, pOnClick) {
            this.Description = pDescription;
        }

        public SettingsNavigationDescriptionItem(int pID, string pTitle, string pDescription, bool pEnabled, Action pOnClick, bool pIsTopSection, bool pIsBottomSection): base(pID, pTitle, pEnabled, pOnClick, pIsTopSection, pIsBottomSection) {
            this.Description = pDescription;
        }
    }

    internal class SettingsNavigationItem : SettingsElement {

        public SettingsNavigationItem(int pID, string pTitle, bool pEnabled): base(pID, pTitle, pEnabled) { }

        public SettingsNavigationItem(int pID, string pTitle, bool pEnabled, Action pOnClick): base(pID, pTitle, pEnabled, pOnClick) { }

        public SettingsNavigationItem(int pID, string pTitle, bool pEnabled, Action pOnClick, bool pIsTopSection, bool pIsBottomSection): base(pID, pTitle, pEnabled, pOnClick, pIsTopSection, pIsBottomSection) { }
    }

    internal class SettingsSection : SettingsElement {

        /// <summary>
        /// Section headers are always disabled, have no click action, and always start a group (top
        /// true, bottom false).
        /// </summary>
        public SettingsSection(int pID, string pTitle): base(pID, pTitle, false, null, true, false) { }
    }



    /// <summary>
    /// The first constructor gives the base no click action, so only OnButtonClick is set; the
    /// second passes the same action as both OnClick and OnButtonClick.
    /// </summary>
    internal class SettingsButtonItem : SettingsDescriptionItem {
        public Action OnButtonClick { get; set; }
        public string ButtonText { get; set; }

        public SettingsButtonItem(int pID, string pTitle, string pDescription, string pButtonText, bool pEnabled, Action pOnButtonClick): base(pID, pTitle, pDescription, pEnabled) { 
            OnButtonClick = pOnButtonClick;
            ButtonText = pButtonText;
        }

        public SettingsButtonItem(int pID, string pTitle, string pDescription, string pButtonText, bool pEnabled, Action pOnButtonClick, bool pIsTopSection, bool pIsBottomSection): base(pID, pTitle, pDescription, pEnabled, pOnButtonClick, pIsTopSection, pIsBottomSection) {
            OnButtonClick = pOnButtonClick;
            ButtonText = pButtonText;
        }
    }
}
