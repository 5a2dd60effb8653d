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
        }
    }
}
