using Xunit;

namespace lorbevik.Tests
{
    /// <summary>Favourites: the toggle on a Vehicles row, Home's Favorites tab, removal from either tab, storage.</summary>
    public class FavoritesTests
    {
        const string Empty = "mTitle \"No favorites\"";

        [Fact]
        public void FavoriteFromVehiclesListShowsOnFavoritesTabAndOpensItsRescueSheets()
        {
            using var lServer = new Server();
            using var lDevice = Device.OnHomeWithData(lServer);
            lDevice.Do("tap \"Favorites\"");
            Assert.Contains(Empty, lDevice.Screen());

            lDevice.Do("tap \"Vehicles\"");
            lDevice.Do("tap FavoriteTouchableView in \"Zoe\"");
            lDevice.Do("tap FavoriteTouchableView in \"Clio V\"");
            lDevice.Do("tap \"Favorites\"");
            string lScreen = lDevice.Screen();
            Assert.DoesNotContain(Empty, lScreen);
            Assert.Contains("title_textview \"Favorites\"", lScreen);
            Assert.DoesNotContain("\"e-208\"", lScreen);
            Assert.Contains("ChevronImageView image=icon_arrow_right_black", lScreen);
            // In the vehicle store's order (by id), not in the order they were added.
            int lClio = lScreen.IndexOf("VehicleModelTextView \"Clio V\""), lZoe = lScreen.IndexOf("VehicleModelTextView \"Zoe\"");
            Assert.True(lClio > 0 && lZoe > lClio, lScreen);

            lDevice.Do("tap \"Zoe\"");
            lDevice.WaitFor("uitoolbarlayout_title_text_view \"Rescue sheets\"");
        }

        [Fact]
        public void RemovingFromEitherTabUpdatesTheOtherAndFavoritesSurviveARelaunch()
        {
            using var lServer = new Server();
            string lData;
            using (var lDevice = Device.OnHomeWithData(lServer))
            {
                lData = lDevice.DataDir;
                lDevice.Do("tap FavoriteTouchableView in \"Zoe\"");
                lDevice.Do("tap FavoriteTouchableView in \"Clio V\"");

                // Removed on the Favorites tab: the Vehicles row turns back to "add".
                lDevice.Do("tap \"Favorites\"");
                lDevice.Do("tap FavoriteTouchableView in \"Zoe\"");
                string lScreen = lDevice.Screen();
                Assert.DoesNotContain("\"Zoe\"", lScreen);
                Assert.Contains("VehicleModelTextView \"Clio V\"", lScreen);
                lDevice.Do("tap \"Vehicles\"");
                lDevice.Do("tap FavoriteTouchableView in \"Zoe\"");

                // Removed on the Vehicles tab (its row was bound as a favourite): gone from the Favorites tab.
                lDevice.Do("tap FavoriteTouchableView in \"Clio V\"");
                lDevice.Do("tap \"Favorites\"");
                lScreen = lDevice.Screen();
                Assert.Contains("VehicleModelTextView \"Zoe\"", lScreen);
                Assert.DoesNotContain("\"Clio V\"", lScreen);
            }
            using (var lDevice = new Device(lData, lServer.Url))
            {
                lDevice.WaitFor("\"Vehicles\"");
                lDevice.Do("tap \"Favorites\"");
                string lScreen = lDevice.Screen();
                Assert.Contains("VehicleModelTextView \"Zoe\"", lScreen);
                Assert.DoesNotContain("\"Clio V\"", lScreen);

                // The last one removed: the empty state, without the title.
                lDevice.Do("tap FavoriteTouchableView in \"Zoe\"");
                lScreen = lDevice.Screen();
                Assert.Contains(Empty, lScreen);
                Assert.DoesNotContain("title_textview", lScreen);
            }
        }
    }
}
