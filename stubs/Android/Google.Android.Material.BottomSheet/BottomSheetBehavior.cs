// Stand-in for Google.Android.Material.BottomSheet.BottomSheetBehavior (Xamarin binding); keeps the state, nothing moves.
using System.Runtime.CompilerServices;
using Android.Views;

namespace Google.Android.Material.BottomSheet
{
    public partial class BottomSheetBehavior : Java.Lang.Object
    {
        public const int StateExpanded = 3;

        private static readonly ConditionalWeakTable<View, BottomSheetBehavior> behaviors = new ConditionalWeakTable<View, BottomSheetBehavior>();

        /// <summary>The behaviour of the sheet view (one per view).</summary>
        public static BottomSheetBehavior From(View view)
        {
            return behaviors.GetValue(view, v => new BottomSheetBehavior());
        }

        public int State { get; set; }
    }
}
