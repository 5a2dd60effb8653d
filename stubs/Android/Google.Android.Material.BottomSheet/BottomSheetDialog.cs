// Stand-in for Google.Android.Material.BottomSheet.BottomSheetDialog (Xamarin binding); the content goes into the design_bottom_sheet frame.
using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;

namespace Google.Android.Material.BottomSheet
{
    public partial class BottomSheetDialog : Dialog
    {
        /// <summary>The sheet: a FrameLayout with the app's design_bottom_sheet id.</summary>
        private readonly FrameLayout sheet;

        public BottomSheetDialog(Context context) : base(context)
        {
            sheet = new FrameLayout(context) { Id = StandIn.ResourceTable.IdOf("design_bottom_sheet") };
            base.SetContentView(sheet);
        }

        public override void SetContentView(View view)
        {
            sheet.RemoveAllViews();
            sheet.AddView(view);
        }
    }
}
