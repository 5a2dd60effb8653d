/*
 * Covers the Vehicles search field and the first data update, each test on its own Server and a
 * fresh device. Each "type" action puts its text in the field, and the dump is checked for which
 * model rows show. The update prompt is answered with LATER or UPDATE. The failures come from the
 * host's "offline" action and from moving the server's files folder away and back.
 */
using System.IO;
using Xunit;

namespace lorbevik.Tests
{
    /// <summary>The vehicle search on Home's Vehicles tab, and the data update put off or failing.</summary>
    public class SearchTests
    {
        [Fact]
        public void SearchMatchesBrandAndEveryWordShowsNoResultsAndCancelBringsAllBack()
        {
            using var lServer = new Server();
            using var lDevice = Device.OnHomeWithData(lServer);
            Assert.Contains("inputEditText hint=\"Brand, model…\"", lDevice.Screen());
            lDevice.Do("tap inputEditText");
            // Upper-case input still matches that brand's two rows, so matching ignores case.
            lDevice.Do("type inputEditText TOYOTA");
            string lScreen = lDevice.Screen();
            Assert.Contains("\"Mirai\"", lScreen);
            Assert.Contains("\"Yaris Hybrid\"", lScreen);
            Assert.DoesNotContain("\"Zoe\"", lScreen);

            // Two partial words narrow the list to one row, so a row has to match every word, not
            // just one.
            lDevice.Do("type inputEditText ren cl");
            lScreen = lDevice.Screen();
            Assert.Contains("\"Clio V\"", lScreen);
            Assert.DoesNotContain("\"Zoe\"", lScreen);

            lDevice.Do("type inputEditText xyz");
            lScreen = lDevice.Screen();
            Assert.Contains("DataEmptyStateTitleText \"No results\"", lScreen);
            Assert.DoesNotContain("VehicleModelTextView", lScreen);

            lDevice.Do("tap cancelTextView");
            // The wait gives the list time to refill after cancel, before the screen is read.
            lDevice.Do("wait 500");
            lScreen = lDevice.Screen();
            // All six models show again, so cancel clears the filter as well as the field.
            foreach (string lModel in new[] { "Clio V", "e-208", "Mirai", "Model 3", "Yaris Hybrid", "Zoe" })
                Assert.Contains($"VehicleModelTextView \"{lModel}\"", lScreen);
            Assert.DoesNotContain("No results", lScreen);
        }

        [Fact]
        public void UpdateLaterLeavesNoVehiclesAndTheNextLaunchAsksAgain()
        {
            using var lServer = new Server();
            string lData;
            using (var lDevice = new Device(null, lServer.Url))
            {
                lData = lDevice.DataDir;
                lDevice.Do("tap walkthrough_action_left_label");
                lDevice.WaitFor("\"LATER\"");
                lDevice.Do("tap \"LATER\"");
                string lScreen = lDevice.Screen();
                Assert.DoesNotContain("dialog:", lScreen);
                Assert.Contains("DataEmptyStateTitleText \"No vehicles\"", lScreen);
                // With no vehicles, the search field is not shown at all.
                Assert.DoesNotContain("inputEditText", lScreen);
            }
            // A relaunch on the same folder brings the prompt back, so LATER was not stored as a
            // refusal.
            using (var lDevice = new Device(lData, lServer.Url))
                Assert.Contains("\"Update available\"", lDevice.WaitFor("\"LATER\""));
        }

        [Fact]
        public void UpdateFailingOfflineOrOnTheServerShowsTheErrorAndRetryUpdates()
        {
            using var lServer = new Server();
            using var lDevice = new Device(null, lServer.Url);
            lDevice.Do("tap walkthrough_action_left_label");
            lDevice.WaitFor("\"UPDATE\"");
            // The "offline" action makes the host report no connection, which gives the first
            // error text.
            lDevice.Do("offline");
            lDevice.Do("tap \"UPDATE\"");
            string lScreen = lDevice.WaitFor("\"Update failed\"");
            Assert.Contains("modal_description_textview \"No internet connection.\"", lScreen);
            Assert.Contains("modal_action_button_textview \"Retry\"", lScreen);

            // The server cannot build the update without the sheets' files.
            string lFiles = Path.Combine(lServer.DataDir, "files");
            // The folder is moved rather than deleted, so it can be put back for the last retry on
            // the same server.
            Directory.Move(lFiles, lFiles + "-gone");
            lDevice.Do("online");
            lDevice.Do("tap \"Retry\"");
            lScreen = lDevice.WaitFor("\"Update failed\"");
            Assert.Contains("modal_description_textview \"The server met an error (500). Try again later.\"", lScreen);
            Assert.DoesNotContain("VehicleModelTextView", lScreen);

            Directory.Move(lFiles + "-gone", lFiles);
            // Retry works again from the same error dialog, and with the files back the list
            // fills.
            lDevice.Do("tap \"Retry\"");
            Assert.Contains("VehicleModelTextView \"Zoe\"", lDevice.WaitFor("VehicleModelTextView"));
        }
    }
}
