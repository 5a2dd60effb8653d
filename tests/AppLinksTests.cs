/*
 * Drives the app through links, each test starting a Device host on a data folder and, where
 * vehicles are needed, a Server it fetches its data from. A link reaches a running app through a
 * "link ..." action, or is passed to the constructor so the app starts from it. The assertions
 * read the text dump that Screen and WaitFor return. A relaunch on the same storage is two Device
 * instances on one DataDir, one after the other, so the first is disposed before the second
 * starts.
 */
using Xunit;

namespace lorbevik.Tests
{
    /// <summary>Opening the app with a link: MainActivity -> PCL.OnIntent -> AppLinks -> Home, Vehicles, Scanner.</summary>
    public class AppLinksTests
    {
        [Fact]
        public void LinksOpenTheirScreenWhileRunningAndOnAColdStart()
        {
            // The server outlives both devices because the cold start below is given its Url too.
            using var lServer = new Server();
            string lData;
            using (var lDevice = Device.OnHomeWithData(lServer))
            {
                // Kept so that the cold start below runs on the storage this device filled with
                // vehicle data.
                lData = lDevice.DataDir;
                // Two vehicles match, each alone in its letter group: the list shows; one match opens its sheets.
                lDevice.Do("link lorbevik://vehicles_search?model=toyota");
                string lScreen = lDevice.WaitFor("inputEditText \"toyota\"");
                Assert.Contains("VehicleModelTextView \"Mirai\"", lScreen);
                Assert.Contains("VehicleModelTextView \"Yaris Hybrid\"", lScreen);
                Assert.DoesNotContain("\"Zoe\"", lScreen);
                lDevice.Do("link lorbevik://vehicles_search?model=zoe");
                lDevice.WaitFor("\"Rescue sheets\"");
                lDevice.Do("back");

                lDevice.Do("link lorbevik://lorbevik?ref=LV0001");
                lDevice.WaitFor("\"Rescue sheets\"");
                lDevice.Do("back");
                Assert.Contains("home_pager_view", lDevice.Screen());
                // Opened by a link: the first back on Home closes the app, with no toast.
                Assert.Contains("exited", lDevice.Do("back"));
            }
            // The third argument makes the host start from this link, and WaitFor lets the camera
            // prompt appear before it is granted.
            using (var lDevice = new Device(lData, lServer.Url, "https://www.lorbevik.example/u/scanner/"))
            {
                lDevice.WaitFor("permission request: android.permission.CAMERA");
                lDevice.Do("grant camera");
                lDevice.WaitFor("ZXingSurfaceView");
            }
        }

        [Fact]
        public void ColdLinkOnAFirstLaunchShowsTheWalkthroughAndHomeThenClosesOnBack()
        {
            // No folder and no service URL give a fresh folder and the default local address, so
            // this launch has no data and the walkthrough shows first.
            using var lDevice = new Device(null, null, "lorbevik://scanner");
            Assert.Contains("walkthrough_action_left_label \"Skip\"", lDevice.Screen());
            lDevice.Do("tap walkthrough_action_left_label");
            string lScreen = lDevice.WaitFor("BottomNavigationItemView");
            // The scanner link given at launch does not reach the camera here: no permission
            // prompt follows the walkthrough.
            Assert.DoesNotContain("permission request", lScreen);
            Assert.Contains("exited", lDevice.Do("back"));
        }

        [Fact]
        public void UnknownLinksDoNothingAndLinksToMissingDataShowAPopup()
        {
            using var lServer = new Server();
            using var lDevice = Device.OnHomeWithData(lServer);
            // The test expects each of these links to be ignored: no ref, an empty ref, an unknown
            // path, or a page that takes no ref.
            foreach (string lLink in new[] { "lorbevik://lorbevik", "lorbevik://lorbevik?ref=", "lorbevik://unknown?ref=LV0001",
                "https://www.lorbevik.example/u/lorbevik/", "https://www.lorbevik.example/u/unknown/", "https://www.lorbevik.example/a-propos/?ref=LV0001" })
                lDevice.Do("link " + lLink);
            // One fixed wait covers all six links, because Do returns on the host's answer and not
            // on any work a link starts.
            lDevice.Do("wait 600");
            string lScreen = lDevice.Screen();
            Assert.Contains("VehicleModelTextView \"Zoe\"", lScreen);
            Assert.DoesNotContain("dialog:", lScreen);
            Assert.DoesNotContain("permission request", lScreen);
            // No link was handled: back on Home still asks for a second press.
            Assert.Contains("toast: Press back again to exit", lDevice.Do("back"));

            lDevice.Do("link lorbevik://lorbevik?ref=LV0004");
            Assert.Contains("\"This QR code is not linked to a vehicle yet.\"", lDevice.WaitFor("dialog:"));
            lDevice.Do("back");
            lDevice.Do("link https://www.lorbevik.example/configuration?ref=LV9999");
            lDevice.WaitFor("\"CONFIGURE\"");
            // The configuration link shows a dialog, and its action hands the same URL to a VIEW
            // intent.
            Assert.Contains("intent: android.intent.action.VIEW https://www.lorbevik.example/configuration?ref=LV9999", lDevice.Do("tap firstactiontitle"));
            lDevice.Do("link https://www.lorbevik.example/u/vehicle/?id=42");
            Assert.Contains("\"This vehicle is not in your data. Update the data and try again.\"", lDevice.WaitFor("\"Vehicle not found\""));
        }
    }
}
