// Stand-in for Google.Android.Material.BottomNavigation.BottomNavigationItemView (Xamarin binding); shows its title as a text child.
using Android.Content;
using Android.Widget;

namespace Google.Android.Material.BottomNavigation
{
    public partial class BottomNavigationItemView : FrameLayout
    {
        private readonly TextView label;

        public BottomNavigationItemView(Context context) : base(context)
        {
            label = new TextView(context);
            AddView(label);
        }

        /// <summary>Whether this is the selected item of the bar.</summary>
        public bool StandInChecked { get; private set; }

        public void SetShifting(bool shifting) { }

        public void SetLabelVisibilityMode(int mode) { }

        internal void StandInSet(string pTitle, bool pChecked)
        {
            label.Text = pTitle;
            StandInChecked = pChecked;
        }
    }
}
