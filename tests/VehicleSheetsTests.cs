/*
 * Checks the viewer for a vehicle's sheets and guides, opened by tapping a vehicle on Home. Each
 * test builds its own Server and a Device already on Home with its data. The constants are view
 * ids from the screen dump, used for substring checks and as tap targets.
 */
using Xunit;

namespace lorbevik.Tests
{
    /// <summary>A vehicle's rescue sheets (FADs) and response guides (ERGs), opened from the vehicle list.</summary>
    public class VehicleSheetsTests
    {
        /// <summary>
        /// Title, Page and Total end in a space so that appending a quoted value gives the
        /// id-and-text pair as the dump shows it. For example, Page + "\"1\"" gives
        /// FadsErgsBottomNavigationCurrentPageTextView "1".
        /// </summary>
        const string Title = "uitoolbarlayout_title_text_view ";
        const string Page = "FadsErgsBottomNavigationCurrentPageTextView ";
        const string Total = "FadsErgsBottomNavigationTotalPageTextView ";
        /// <summary>
        /// Ergs and NotTranslated have no trailing space, because they are mostly checked for
        /// presence alone. Ergs is also the id passed to tap, and the untranslated-text check adds
        /// its own leading space.
        /// </summary>
        const string Ergs = "NavigationBarRightActionSecondaryItemId";
        const string NotTranslated = "FadsErgsBottomNavigationInformationTextView";

        [Fact]
        public void SheetsShowTheirPagesAndTheVehicleInformation()
        {
            using var lServer = new Server();
            using var lDevice = Device.OnHomeWithData(lServer);
            lDevice.Do("tap \"Clio V\"");
            string lScreen = lDevice.Screen();
            Assert.Contains(Title + "\"Rescue sheets\"", lScreen);
            Assert.Contains("scaleImageView [picture]", lScreen);
            Assert.Contains(Page + "\"1\"", lScreen);
            // The total carries a slash, so a vehicle with two sheets shows "/ 2".
            Assert.Contains(Total + "\"/ 2\"", lScreen);
            Assert.DoesNotContain(NotTranslated, lScreen);
            Assert.DoesNotContain(Ergs, lScreen);
            // Zoom state is appended to the image view's own line in the dump, so the whole line
            // is matched after the double tap.
            lDevice.Do("doubletap scaleImageView");
            Assert.Contains("scaleImageView [picture] [zoom 3x at 540,1170]", lDevice.Screen());

            // Swiping left moves forward a page and swiping right moves back, and the current-page
            // counter follows each swipe.
            lDevice.Do("swipe left");
            lScreen = lDevice.Screen();
            Assert.Contains(Page + "\"2\"", lScreen);
            Assert.Contains("scaleImageView [picture]", lScreen);
            lDevice.Do("swipe right");
            Assert.Contains(Page + "\"1\"", lDevice.Screen());

            // The primary right action opens the vehicle's information as a bottom sheet dialog.
            // Closing it must leave no dialog line in the dump.
            lDevice.Do("tap NavigationBarRightActionPrimaryItemId");
            lScreen = lDevice.Screen();
            Assert.Contains("dialog: BottomSheetDialog", lScreen);
            Assert.Contains("vehicle_informations_modal_header_title \"Clio V\"", lScreen);
            Assert.Contains("VehicleAttributeTextView \"Diesel / petrol\"", lScreen);
            lDevice.Do("tap close_touchableview");
            Assert.DoesNotContain("dialog:", lDevice.Screen());

            // Back returns to the vehicle list, and the sheets' recycler view must then be gone
            // from the dump.
            lDevice.Do("back");
            lScreen = lDevice.Screen();
            Assert.Contains("TitleTextView \"Vehicles\"", lScreen);
            Assert.DoesNotContain("FadsAndErgsRecyclerView", lScreen);
        }

        [Fact]
        public void UntranslatedSheetsSayItAndGuidesOpenOnlyWhereTheVehicleHasThem()
        {
            using var lServer = new Server();
            using var lDevice = Device.OnHomeWithData(lServer);
            // Mirai: sheets not translated, one of its two sheets inactive, no guides.
            lDevice.Do("tap \"Mirai\"");
            string lScreen = lDevice.Screen();
            Assert.Contains(NotTranslated + " \"This document is not available in your language.\"", lScreen);
            // Only the active sheet is counted, so Mirai's total is 1.
            Assert.Contains(Total + "\"/ 1\"", lScreen);
            Assert.DoesNotContain(Ergs, lScreen);
            lDevice.Do("tap up");

            // Zoe: translated sheets and one guide.
            lDevice.Do("tap \"Zoe\"");
            lScreen = lDevice.Screen();
            Assert.DoesNotContain(NotTranslated, lScreen);
            Assert.Contains(Ergs, lScreen);
            // The guides open in the same viewer, with only the title changed.
            lDevice.Do("tap " + Ergs);
            lScreen = lDevice.Screen();
            Assert.Contains(Title + "\"Response guides\"", lScreen);
            Assert.Contains("scaleImageView [picture]", lScreen);
            Assert.Contains(Total + "\"/ 1\"", lScreen);

            // The first up from the guides returns to the vehicle's sheets, and the second up
            // reaches the list. The screens unwind in the order they were opened.
            lDevice.Do("tap up");
            Assert.Contains(Title + "\"Rescue sheets\"", lDevice.Screen());
            lDevice.Do("tap up");
            Assert.Contains("TitleTextView \"Vehicles\"", lDevice.Screen());
        }
    }
}
