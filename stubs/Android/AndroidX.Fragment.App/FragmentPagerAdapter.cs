// Stand-in for AndroidX.Fragment.App.FragmentPagerAdapter (Xamarin binding); each page is a fragment attached to the pager.
using Android.Views;
using AndroidX.ViewPager.Widget;

namespace AndroidX.Fragment.App
{
    public abstract partial class FragmentPagerAdapter : PagerAdapter
    {
        private readonly FragmentManager fragmentManager;

        public FragmentPagerAdapter(FragmentManager fm) { fragmentManager = fm; }

        public abstract Fragment GetItem(int position);

        /// <summary>Attaches GetItem(position) to the pager through the adapter's fragment manager, tagged as Android does.</summary>
        public override Java.Lang.Object InstantiateItem(ViewGroup container, int position)
        {
            Fragment vFragment = GetItem(position);
            if (vFragment != null) fragmentManager.StandInAttach(vFragment, container, "android:switcher:" + container.Id + ":" + position);
            return vFragment;
        }
    }
}
