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

        /// <summary>
        /// The fragment tagged for this page in the adapter's fragment manager, else GetItem(position)
        /// attached to the pager under that tag, as Android does.
        /// </summary>
        public override Java.Lang.Object InstantiateItem(ViewGroup container, int position)
        {
            string vTag = "android:switcher:" + container.Id + ":" + position;
            Fragment vFragment = fragmentManager.FindFragmentByTag(vTag);
            if (vFragment != null) return vFragment;
            vFragment = GetItem(position);
            if (vFragment != null) fragmentManager.StandInAttach(vFragment, container, vTag);
            return vFragment;
        }

        public override bool IsViewFromObject(View view, Java.Lang.Object @object)
        {
            return ((Fragment)@object).View == view;
        }
    }
}
