// Stand-in for Google.Android.Material.BottomNavigation.BottomNavigationMenuView (Xamarin binding); holds the item views.
using Android.Content;
using Android.Views;

namespace Google.Android.Material.BottomNavigation
{
    public partial class BottomNavigationMenuView : ViewGroup
    {
        internal BottomNavigationView StandInNavigationView;

        public BottomNavigationMenuView(Context context) : base(context) { }

        /// <summary>Brings the item views in line with the menu.</summary>
        public void UpdateMenuView()
        {
            StandInNavigationView?.StandInSyncItems();
        }
    }
}
