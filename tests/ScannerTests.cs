/*
 * Tests the scan flow from start to finish. OpenScanner brings up the camera view and answers the
 * location prompt, a "scan" action feeds a code into it, and SHOW in the result dialog opens the
 * rescue sheets. The server writes each posted scan to its scans.log, which is read through
 * Server.Scans. WaitForScan polls that log because the app posts the scan in the background. One
 * test quits the device and edits the server's vehicles.json, then relaunches on the same DataDir
 * to check what History shows after an update and at a later launch.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using System.Threading;
using Xunit;

namespace lorbevik.Tests
{
    /// <summary>Scanning the QR code on a vehicle from Home's scan button, and the scan history tab.</summary>
    public class ScannerTests
    {
        /// <summary>Scan button, camera granted, location answered: the scanner is open.</summary>
        private static void OpenScanner(Device pDevice, bool pGrantLocation)
        {
            // The order matters: the camera prompt appears after the tap, and the location prompt
            // is answered only once the camera view is shown.
            pDevice.Do("tap floating_action_touchable_view");
            pDevice.Do("grant camera");
            pDevice.WaitFor("ZXingSurfaceView");
            pDevice.Do((pGrantLocation ? "grant" : "deny") + " location");
        }

        /// <summary>What the server received, once it received a scan (posted in the background).</summary>
        private static string WaitForScan(Server pServer)
        {
            // Polls up to 100 times at 100 ms, about 10 seconds. An empty log after that is
            // returned as it is, and the caller's Contains then fails.
            for (int i = 0; i < 100 && pServer.Scans == ""; i++) Thread.Sleep(100);
            return pServer.Scans;
        }

        [Fact]
        public void ScanOpensTheFadsAndTheHistoryListsIt()
        {
            using var lServer = new Server();
            using var lDevice = Device.OnHomeWithData(lServer);
            // Sets the device position before the scanner opens, so the posted scan carries these
            // coordinates as LT and LG.
            lDevice.Do("location 48.85 2.35");
            OpenScanner(lDevice, true);
            lDevice.Do("scan lorbevik://lorbevik?ref=LV0001");
            Assert.Contains("QR code LV0001 found", lDevice.WaitFor("Vehicle found"));
            lDevice.Do("tap \"SHOW\"");
            lDevice.WaitFor("\"Rescue sheets\"");
            string lScans = WaitForScan(lServer);
            // RI is the vehicle number in the posted scan: the test expects 1 for code LV0001.
            Assert.Contains("\"RI\":\"1\"", lScans);
            Assert.Contains("\"LT\":\"48.85\",\"LG\":\"2.35\"", lScans);

            // A second vehicle by another code format; the history lists the newest first.
            lDevice.Do("back");
            lDevice.WaitFor("ZXingSurfaceView");
            lDevice.Do("scan https://app.example/?ref=LV0002");
            lDevice.WaitFor("Vehicle found");
            lDevice.Do("tap \"SHOW\"");
            lDevice.WaitFor("\"Rescue sheets\"");
            lDevice.Do("back");
            lDevice.Do("back");
            lDevice.WaitFor("floating_action_touchable_view");
            lDevice.Do("tap \"History\"");
            string lScreen = lDevice.WaitFor("ExpandableListView");
            // [\s\S]* spans line breaks, so this only requires the second-scanned vehicle's row to
            // come before the first one's, anywhere in the dump.
            Assert.Matches("\"e-208\"[\\s\\S]*\"Clio V\"", lScreen);
            // The invariant culture keeps the day/month/year pattern with slashes whatever the
            // machine's culture. The check assumes the test runs on the same local day as the
            // scan.
            Assert.Contains(DateTime.Now.ToString("dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture), lScreen);

            lDevice.Do("tap \"Clio V\"");
            lDevice.WaitFor("\"Rescue sheets\"");

            // An update takes the e-208 away: History leaves its scan out, after the update and at the next launch.
            lDevice.Do("quit");
            string lVehicles = Path.Combine(lServer.DataDir, "vehicles.json");
            // Rewrites the line of the second-scanned vehicle in the server's copy of
            // vehicles.json. The flag before UA turns from true to false and the UA value moves
            // forward, so the relaunched device is offered an update. The greedy .* stays within
            // one line because no Singleline option is set.
            File.WriteAllText(lVehicles, Regex.Replace(File.ReadAllText(lVehicles), "(\"e-208\".*)true, \"UA\": \"2024", "$1false, \"UA\": \"2025"));
            // The first pass takes the changed data with UPDATE. The second pass relaunches
            // without updating, to check that the removal was stored.
            foreach (bool lUpdate in new[] { true, false })
            {
                // The first device has quit, so its Dispose finds the process already exited, and
                // this launch runs on the same storage.
                using var lNext = new Device(lDevice.DataDir, lServer.Url);
                // After the progress shows 100%, a further 5.5 s is left for the update to finish
                // before History is opened.
                if (lUpdate) { lNext.WaitFor("\"UPDATE\""); lNext.Do("tap \"UPDATE\""); lNext.WaitFor("\"100%\""); lNext.Do("wait 5500"); }
                lNext.Do("tap \"History\"");
                Assert.DoesNotContain("\"e-208\"", lNext.WaitFor("ExpandableListView"));
                lNext.Do("tap \"Clio V\"");
                lNext.WaitFor("\"Rescue sheets\"");
            }
        }

        [Fact]
        public void UnusableCodesShowAnErrorOrAWarningAndPostNothing()
        {
            using var lServer = new Server();
            using var lDevice = Device.OnHomeWithData(lServer);
            OpenScanner(lDevice, false);
            // Unknown, inactive, active without a vehicle.
            foreach (string lRef in new[] { "LV9999", "LV0003", "LV0004" })
            {
                lDevice.Do("scan lorbevik://lorbevik?ref=" + lRef);
                Assert.Contains("No vehicle matches this QR code.", lDevice.WaitFor("Unknown code"));
                lDevice.Do("tap \"CLOSE\"");
            }
            // A short-form code with an unknown id gets its own wording, which names the code's
            // brand instead of "QR code".
            lDevice.Do("scan rk.mb-qr.com/XYZ");
            Assert.Contains("No vehicle matches this Mercedes-Benz code.", lDevice.WaitFor("Unknown code"));
            lDevice.Do("tap \"CLOSE\"");
            foreach (string lText in new[] { "http://", "hello world" })
            {
                lDevice.Do("scan " + lText);
                Assert.Contains("not a vehicle rescue code.", lDevice.WaitFor("Unknown code"));
                lDevice.Do("tap \"CLOSE\"");
            }

            // Any other URL is offered to the browser: the tap answers with a VIEW intent and
            // leaves no dialog.
            lDevice.Do("scan https://other.example/page?x=1");
            lDevice.WaitFor("External link");
            Assert.Contains("intent: android.intent.action.VIEW https://other.example/page?x=1", lDevice.Do("tap \"OPEN IN BROWSER\""));
            Assert.DoesNotContain("dialog:", lDevice.Screen());
            // None of these scans reached the server, so scans.log was never written and Scans
            // returns an empty string.
            Assert.Equal("", lServer.Scans);
        }

        [Fact]
        public void CancelledRequestsAreDeniedAndTheNetworkFixIsPostedWhileGpsHasNone()
        {
            using var lServer = new Server();
            using var lDevice = Device.OnHomeWithData(lServer);
            // "network" sets a fix for the network provider only, and GPS stays without one. The
            // last block relies on this.
            lDevice.Do("location network 48.85 2.35");
            lDevice.Do("tap floating_action_touchable_view");
            // A cancelled camera prompt is treated like a denial: the same snackbar text appears
            // and no camera view opens.
            lDevice.Do("cancel camera");
            string lScreen = lDevice.Screen();
            Assert.Contains("snackbar: \"Camera access is needed to scan QR codes.\"", lScreen);
            Assert.DoesNotContain("ZXingSurfaceView", lScreen);

            // The location request is cancelled: the scan is posted with empty coordinates.
            lDevice.Do("tap floating_action_touchable_view");
            lDevice.Do("grant camera");
            lDevice.WaitFor("ZXingSurfaceView");
            lDevice.Do("cancel location");
            lDevice.Do("scan lorbevik://lorbevik?ref=LV0001");
            lDevice.WaitFor("Vehicle found");
            lDevice.Do("tap \"SHOW\"");
            lDevice.WaitFor("\"Rescue sheets\"");
            // Only this scan has been posted so far, so WaitForScan returns as soon as the log is
            // no longer empty.
            Assert.Contains("\"RI\":\"1\",\"LT\":\"\"", WaitForScan(lServer));

            // Location granted, GPS without a fix: the network's fix is posted.
            lDevice.Do("back");
            lDevice.WaitFor("ZXingSurfaceView");
            lDevice.Do("grant location");
            lDevice.Do("scan lorbevik://lorbevik?ref=LV0002");
            lDevice.WaitFor("Vehicle found");
            lDevice.Do("tap \"SHOW\"");
            lDevice.WaitFor("\"Rescue sheets\"");
            // WaitForScan would return at once here, because the log already holds the first scan.
            // So this loop waits for the RI 2 line itself, with the same 10-second limit.
            for (int i = 0; i < 100 && !lServer.Scans.Contains("\"RI\":\"2\""); i++) Thread.Sleep(100);
            Assert.Contains("\"RI\":\"2\",\"LT\":\"48.85\",\"LG\":\"2.35\"", lServer.Scans);
        }

        [Fact]
        public void DeniedPermissionsAreReported()
        {
            using var lServer = new Server();
            using var lDevice = Device.OnHomeWithData(lServer);
            lDevice.Do("tap floating_action_touchable_view");
            lDevice.Do("deny camera");
            // After a denial, the snackbar carries a Settings action, and tapping it hands off to
            // the app's system settings page.
            Assert.Contains("snackbar: \"Camera access is needed to scan QR codes.\" action \"Settings\"", lDevice.Screen());
            Assert.Contains("intent: android.settings.APPLICATION_DETAILS_SETTINGS", lDevice.Do("tap \"Settings\""));
            Assert.DoesNotContain("ZXingSurfaceView", lDevice.Screen());

            // The scanner now opens with the camera granted and location denied.
            OpenScanner(lDevice, false);
            lDevice.Do("tap flash_light_touchable_view");
            lDevice.Do("deny flashlight");
            // A refused flashlight shows the snackbar and also leaves the torch off.
            Assert.Contains("torch: off", lDevice.WaitFor("snackbar: \"Flashlight access was denied.\""));

            // Without location the scan is still posted, with empty coordinates.
            lDevice.Do("scan rk.mb-qr.com/LV0005");
            // The short-form code LV0005 is recognised here and is posted as vehicle 5.
            Assert.Contains("Mercedes-Benz code LV0005 found", lDevice.WaitFor("Vehicle found"));
            lDevice.Do("tap \"SHOW\"");
            lDevice.WaitFor("\"Rescue sheets\"");
            string lScans = WaitForScan(lServer);
            Assert.Contains("\"RI\":\"5\"", lScans);
            Assert.Contains("\"LT\":\"\"", lScans);
        }
    }
}
