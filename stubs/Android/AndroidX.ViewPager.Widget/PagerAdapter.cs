// Stand-in for AndroidX.ViewPager.Widget.PagerAdapter (Xamarin binding).
using System.Collections.Generic;
using Android.Views;

namespace AndroidX.ViewPager.Widget
{
    public abstract partial class PagerAdapter : Java.Lang.Object
    {
        /// <summary>The pagers this adapter is set on.</summary>
        internal readonly List<ViewPager> StandInPagers = new List<ViewPager>();

        public abstract int Count { get; }

        /// <summary>Creates the page at position, adding its view to container.</summary>
        public virtual Java.Lang.Object InstantiateItem(ViewGroup container, int position) { return null; }

        public abstract bool IsViewFromObject(View view, Java.Lang.Object @object);

        public virtual void NotifyDataSetChanged()
        {
            foreach (ViewPager vPager in StandInPagers.ToArray()) vPager.StandInPostPopulate();
        }
    }
}
