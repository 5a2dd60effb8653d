using System.IO;
using Xunit;

namespace lorbevik.Tests
{
    /// <summary>The data update from the server: the session offers it, the update fills the vehicle list.</summary>
    public class UpdateTests
    {
        [Fact]
        public void UpdateFromServerListsTheVehicles()
        {
            using var lServer = new Server();
            // The server also holds a text for the History tab older than the app's own: the app keeps its own.
            string lTexts = Path.Combine(lServer.DataDir, "localizations.json");
            File.WriteAllText(lTexts, File.ReadAllText(lTexts).TrimEnd().TrimEnd(']') + ", {\"KE\": \"HomeMenuHistory\", \"EN\": \"Old history\", \"UA\": \"2023-06-01T00:00:00Z\"}]");
            using var lDevice = Device.OnHomeWithData(lServer);
            string lScreen = lDevice.Screen();
            Assert.Contains("VehicleModelTextView \"Zoe\"", lScreen);
            Assert.Contains("VehicleAttributeTextView \"Electric\"", lScreen);
            Assert.DoesNotContain("dialog:", lScreen);

            // The server changes the Zoe: the next launch offers an update.
            lDevice.Do("quit");
            string lVehicles = Path.Combine(lServer.DataDir, "vehicles.json");
            File.WriteAllText(lVehicles, File.ReadAllText(lVehicles).Replace("\"Zoe\", \"Energy\": 5, \"MinYear\": 2012, \"MaxYear\": 2019, \"FadsTranslated\": true, \"AppActive\": true, \"UA\": \"2024", "\"Zoe\", \"Energy\": 5, \"MinYear\": 2012, \"MaxYear\": 2019, \"FadsTranslated\": true, \"AppActive\": true, \"UA\": \"2025"));
            using var lNext = new Device(lDevice.DataDir, lServer.Url);
            lScreen = lNext.WaitFor("\"LATER\"");
            Assert.Contains("TextView \"History\"", lScreen);
            Assert.DoesNotContain("Old history", lScreen);

            // An update taken from Settings while a search is on: the list still shows the search's vehicles.
            lNext.Do("tap \"LATER\"");
            lNext.Do("tap inputEditText");
            lNext.Do("type inputEditText toyota");
            lNext.Do("tap \"Settings\"");
            lNext.Do("tap item_settings_button_item_button_text_view");
            lNext.WaitFor("\"100%\"");
            lNext.Do("wait 5500");
            lNext.Do("tap \"Vehicles\"");
            lScreen = lNext.Screen();
            Assert.Contains("VehicleModelTextView \"Mirai\"", lScreen);
            Assert.DoesNotContain("VehicleModelTextView \"Zoe\"", lScreen);

            // The server's newer text for the scanner, taken with the session, is still shown at the next launch.
            lNext.Do("tap floating_action_touchable_view");
            lNext.Do("grant camera");
            Assert.Contains("\"Point the camera at the QR code on the vehicle (windscreen or door pillar).\"", lNext.WaitFor("ZXingSurfaceView"));
        }
    }
}
