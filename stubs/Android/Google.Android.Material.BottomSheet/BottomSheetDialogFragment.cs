// Stand-in for Google.Android.Material.BottomSheet.BottomSheetDialogFragment (Xamarin binding); a DialogFragment whose dialog is a BottomSheetDialog.
using Android.App;
using Android.OS;
using AndroidX.Fragment.App;

namespace Google.Android.Material.BottomSheet
{
    public partial class BottomSheetDialogFragment : DialogFragment
    {
        public BottomSheetDialogFragment() { }

        public override Dialog OnCreateDialog(Bundle savedInstanceState)
        {
            return new BottomSheetDialog(Context);
        }
    }
}
