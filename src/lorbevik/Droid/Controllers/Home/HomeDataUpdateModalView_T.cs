/*
 * Tablet variant of the data update modal, supplying the tablet layout and opening its bottom
 * sheet in the expanded state.
 */
using Android.Runtime;
using Google.Android.Material.BottomSheet;

namespace lorbevik.Droid.Controllers.Home
{
    [global::Android.Runtime.Preserve(AllMembers = true)]
	internal class HomeDataUpdateModalView_T : HomeDataUpdateModalView
    {
        protected override int Layout => Resource.Layout.view_modal_home_update_t;
        protected override int State => BottomSheetBehavior.StateExpanded;

        public HomeDataUpdateModalView_T(View pParentView) : base(pParentView) { }
    }
}
