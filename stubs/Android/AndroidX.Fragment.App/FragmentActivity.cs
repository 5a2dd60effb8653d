// Stand-in for AndroidX.Fragment.App.FragmentActivity (AndroidX binding): an activity hosting fragments.
using Android.App;
using Android.Views;

namespace AndroidX.Fragment.App
{
    /// <summary>Moves its fragments along with its own lifecycle and pops their back stack on Back.</summary>
    public partial class FragmentActivity : Activity
    {
        FragmentManager mFragments;

        public FragmentManager SupportFragmentManager => mFragments ??= new FragmentManager(this, null);

        /// <summary>
        /// Fragments move only between Created and Resumed here; AndroidX also takes them through a
        /// Started state and calls their OnStart.
        /// </summary>
        internal override void StandInStart() => SupportFragmentManager.StandInMoveTo(FragmentManager.Created);

        protected override void OnPostResume()
        {
            base.OnPostResume();
            SupportFragmentManager.StandInMoveTo(FragmentManager.Resumed);
        }

        protected override void OnStop()
        {
            SupportFragmentManager.StandInMoveTo(FragmentManager.Created);
            base.OnStop();
        }

        protected override void OnDestroy()
        {
            SupportFragmentManager.StandInMoveTo(FragmentManager.None);
            base.OnDestroy();
        }

        internal override bool StandInPopBackStack() => SupportFragmentManager.PopBackStackImmediate();

        internal override void StandInCreateFragmentMenus(IMenu pMenu) => SupportFragmentManager.StandInCreateMenus(pMenu);

        internal override bool StandInFragmentItemSelected(IMenuItem pItem) => SupportFragmentManager.StandInItemSelected(pItem);
    }
}
