/*
 * Drives a Device through a first launch and then a second launch on the same data directory,
 * reading each screen as a text dump and checking it by substring. The first device's DataDir is
 * kept so that the second Device, built from it, starts from whatever state the first run left
 * behind.
 */
using Xunit;

namespace lorbevik.Tests
{
    /// <summary>The start: SplashActivity to the walkthrough on a first launch, to Home after that.</summary>
    public class StartTests
    {
        [Fact]
        public void FirstLaunchShowsWalkthroughThenHomeAndSecondLaunchOpensHome()
        {
            // Declared outside the first using block so that the data directory outlives that
            // device and can seed the second launch.
            string lData;
            using (var lDevice = new Device())
            {
                lData = lDevice.DataDir;
                string lScreen = lDevice.Screen();
                Assert.Contains("walkthrough_action_left_label \"Skip\"", lScreen);
                Assert.Contains("step_title_label \"Welcome\"", lScreen);

                // Two taps on the right action reach the last walkthrough step, where the label
                // reads Start, and the third tap leaves the walkthrough.
                lDevice.Do("tap walkthrough_action_right_label");
                lDevice.Do("tap walkthrough_action_right_label");
                Assert.Contains("walkthrough_action_right_label \"Start\"", lDevice.Screen());
                lDevice.Do("tap walkthrough_action_right_label");

                // WaitFor is used instead of Screen here because Home comes up only after the
                // walkthrough closes. Its returned dump is then checked directly.
                lScreen = lDevice.WaitFor("BottomNavigationItemView");
                foreach (string lTab in new[] { "\"Vehicles\"", "\"History\"", "\"Favorites\"", "\"Settings\"" })
                    Assert.Contains(lTab, lScreen);
                Assert.Contains("floating_action_touchable_view", lScreen);
                Assert.DoesNotContain("walkthrough", lScreen);

                lDevice.Do("tap \"Settings\"");
                Assert.Contains("item_settings_title_label \"Language\"", lDevice.Screen());

                // Home replaced the walkthrough: back asks for a second press, then the app exits.
                Assert.Contains("toast: Press back again to exit", lDevice.Do("back"));
                Assert.Contains("exited", lDevice.Do("back"));
            }
            // Passing the saved data directory makes this a repeat launch, so it should open on
            // Home with no walkthrough.
            using (var lDevice = new Device(lData))
            {
                string lScreen = lDevice.Screen();
                Assert.Contains("bottom_navigation_view", lScreen);
                Assert.DoesNotContain("walkthrough", lScreen);
            }
        }
    }
}
