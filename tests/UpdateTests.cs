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
            using var lDevice = Device.OnHomeWithData(lServer);
            string lScreen = lDevice.Screen();
            Assert.Contains("VehicleModelTextView \"Zoe\"", lScreen);
            Assert.Contains("VehicleAttributeTextView \"Electric\"", lScreen);
            Assert.DoesNotContain("dialog:", lScreen);

            // The server's newer text for the scanner, taken with the session, is still shown at the next launch.
            lDevice.Do("quit");
            using var lNext = new Device(lDevice.DataDir, lServer.Url);
            lNext.Do("tap floating_action_touchable_view");
            lNext.Do("grant camera");
            Assert.Contains("\"Point the camera at the QR code on the vehicle (windscreen or door pillar).\"", lNext.WaitFor("ZXingSurfaceView"));
        }
    }
}
