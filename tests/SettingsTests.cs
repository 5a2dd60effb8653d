/*
 * Drives Home's Settings tab from two starting points: OnHomeWithData for tests that need
 * vehicles, and OnSettings, which declines the first update, for tests that don't. Hand-off items
 * are checked from the host's reply to the tap, which names the intent it would send. Dialogs and
 * snackbars are read from the screen dump. The last test reuses the data folder on a second
 * Device, to check that the deleted data and the switched-off popup still hold at the next launch.
 */
using Xunit;

namespace lorbevik.Tests
{
    /// <summary>Home's Settings tab: language, notifications, data management and the items that hand off to other apps.</summary>
    public class SettingsTests
    {
        /// <summary>A first launch that skips the walkthrough (no data) and opens the Settings tab.</summary>
        private static Device OnSettings(Server pServer)
        {
            var lDevice = new Device(null, pServer.Url);
            lDevice.Do("tap walkthrough_action_left_label");
            // Waits for the prompt to show, because a tap on LATER sent before it appears would
            // find nothing.
            lDevice.WaitFor("\"LATER\"");
            lDevice.Do("tap \"LATER\"");
            lDevice.Do("tap \"Settings\"");
            return lDevice;
        }

        [Fact]
        public void ChoosingFrenchTranslatesTheAppAndClearsTheVehicles()
        {
            using var lServer = new Server();
            using var lDevice = Device.OnHomeWithData(lServer);
            lDevice.Do("tap \"Settings\"");
            lDevice.Do("tap \"Language\"");
            lDevice.Do("tap \"French\"");
            Assert.Contains("\"Switch to French?\"", lDevice.Screen());
            // After the switch, the labels read in French at once.
            lDevice.Do("tap \"SWITCH\"");
            Assert.Contains("\"Langue\"", lDevice.Screen());
            lDevice.Do("back");
            // Switching brings the update prompt back, now in French, and PLUS TARD declines it.
            lDevice.WaitFor("\"METTRE À JOUR\"");
            lDevice.Do("tap \"PLUS TARD\"");
            Assert.Contains("item_settings_button_item_description_text_view \"Français\"", lDevice.Screen());
            lDevice.Do("tap \"Véhicules\"");
            // The vehicles are gone after the switch, which shows as the French empty state.
            Assert.Contains("\"Aucun véhicule\"", lDevice.Screen());
        }

        [Fact]
        public void AutomaticIsSentAsEnglishAndTheSameLanguageIsRefused()
        {
            using var lServer = new Server();
            using var lDevice = OnSettings(lServer);
            lDevice.Do("tap \"Language\"");
            lDevice.Do("tap \"Spanish\"");
            // Cancelling the confirmation leaves no dialog and keeps the current language.
            lDevice.Do("tap \"CANCEL\"");
            Assert.DoesNotContain("dialog:", lDevice.Screen());
            // Automatic is confirmed as a switch to English. Choosing English afterwards is then
            // refused as already selected.
            lDevice.Do("tap \"Automatic (device language)\"");
            Assert.Contains("\"Switch to English?\"", lDevice.Screen());
            lDevice.Do("tap \"SWITCH\"");
            lDevice.Do("tap \"English\"");
            lDevice.Do("tap \"SWITCH\"");
            Assert.Contains("snackbar: \"This language is already selected.\"", lDevice.Screen());
        }

        [Fact]
        public void HandOffsCarryTheirLinksAndFallBackWhenNoAppTakesThem()
        {
            using var lServer = new Server();
            using var lDevice = OnSettings(lServer);
            Assert.Contains("intent: android.intent.action.VIEW http://www.app.example/", lDevice.Do("tap \"Website\""));
            Assert.Contains("details?id=com.torrotor.lorbevik", lDevice.Do("tap \"Rate the app\""));
            // The reply to the share tap carries the app's store page link.
            Assert.Contains("offline: https://play.google.com/store/apps/details?id=com.torrotor.lorbevik\"", lDevice.Do("tap \"Share the app\""));
            Assert.Contains("rfc822 android.intent.extra.EMAIL=\"support@app.example,info@app.example\"", lDevice.Do("tap \"Support\""));
            Assert.Contains("http://www.vendor.example/android-privacy-policy/", lDevice.Do("tap \"Privacy policy\""));
            // \s+ lets the Version value sit on the next line of the dump, after its label.
            Assert.Matches("\"Version\"\\s+TextView item_settings_button_item_description_text_view \"1\\.0\"", lDevice.Screen());
            // With no app for this one target, its item falls back to a VIEW intent for the web
            // page.
            lDevice.Do("noapp fb");
            Assert.Contains("intent: android.intent.action.VIEW https://www.facebook.com/example-page", lDevice.Do("tap \"Facebook\""));
            // With no app for any target, both the video item and Support report the failure in a
            // snackbar instead of an intent.
            lDevice.Do("noapp all");
            lDevice.Do("tap \"YouTube\"");
            Assert.Contains("snackbar: \"YouTube could not be opened.\"", lDevice.Screen());
            lDevice.Do("tap \"Support\"");
            Assert.Contains("snackbar: \"No e-mail app is available.\"", lDevice.Screen());
        }

        [Fact]
        public void DeletingTheDataAndTurningOffTheUpdatePopupLast()
        {
            using var lServer = new Server();
            string lDataDir;
            using (var lDevice = Device.OnHomeWithData(lServer))
            {
                lDataDir = lDevice.DataDir;
                lDevice.Do("tap \"Settings\"");
                lDevice.Do("tap \"Notifications\"");
                // The switch turns the update popup off, and the second launch checks that it
                // stayed off.
                lDevice.Do("tap item_settings_switch_item_switch");
                lDevice.Do("back");
                lDevice.Do("tap \"Settings\"");
                lDevice.Do("tap \"Data management\"");
                // The Data management screen shows 7 while the data is loaded.
                Assert.Contains("description_text_view \"7\"", lDevice.Screen());
                lDevice.Do("tap \"Delete all data\"");
                // Deletion takes time: the 3.5 s wait lets it finish before the count is checked
                // again.
                lDevice.Do("wait 3500");
                Assert.DoesNotContain("description_text_view \"7\"", lDevice.Screen());
                lDevice.Do("back");
                lDevice.Do("wait 1000");
                lDevice.Do("tap \"Vehicles\"");
                string lScreen = lDevice.Screen();
                Assert.Contains("\"No vehicles\"", lScreen);
                // With the popup off, the empty data shows no update dialog, only the notice on
                // the Settings tab.
                Assert.DoesNotContain("dialog:", lScreen);
                lDevice.Do("tap \"Settings\"");
                Assert.Contains("\"An update is available\"", lDevice.Screen());
            }
            using (var lDevice = new Device(lDataDir, lServer.Url))
            {
                // Two seconds give the launch time to show a popup if it were still on.
                lDevice.Do("wait 2000");
                Assert.DoesNotContain("dialog:", lDevice.Screen());
                lDevice.Do("tap \"Settings\"");
                lDevice.Do("tap \"Notifications\"");
                // The switch reads back unchecked, so the setting survived the relaunch.
                Assert.DoesNotContain("switch [checked]", lDevice.Screen());
            }
        }
    }
}
