// Stand-in for AndroidX.Fragment.App.Fragment (AndroidX binding); its FragmentManager drives the lifecycle.
using Android.Content;
using Android.Content.Res;
using Android.OS;
using Android.Views;

namespace AndroidX.Fragment.App
{
    /// <summary>A screen part: a view made by OnCreateView inside a container of its host.</summary>
    public partial class Fragment : Java.Lang.Object
    {
        internal FragmentManager mManager;
        internal FragmentManager mChildManager;
        internal int mContainerId;
        internal int mBackStackNesting;
        internal bool mAdded, mResumed, mHasOptionsMenu;
        /// <summary>The state of its views by id, kept while it sits on the back stack without a view.</summary>
        internal System.Collections.Generic.Dictionary<int, object> mSavedViewState;

        public Fragment()
        {
        }

        #region Lifecycle
        public virtual View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState) => null;

        public virtual void OnResume()
        {
        }

        public virtual void OnDestroyView()
        {
        }

        public virtual void OnDestroy()
        {
        }

        public virtual global::Android.Views.Animations.Animation OnCreateAnimation(int transit, bool enter, int nextAnim) => null;
        #endregion

        #region Host
        /// <summary>The activity hosting this fragment (null while not added).</summary>
        public FragmentActivity Activity => mManager?.mActivity;

        public Context Context => Activity;

        public View View { get; internal set; }

        public string Tag { get; internal set; }

        /// <summary>Manages the fragments placed inside this fragment's view.</summary>
        public FragmentManager ChildFragmentManager => mChildManager ??= new FragmentManager(null, this);
        #endregion

        #region Options menu
        /// <summary>When set on an added fragment, the host's options menu is rebuilt.</summary>
        public bool HasOptionsMenu
        {
            get => mHasOptionsMenu;
            set
            {
                if (mHasOptionsMenu == value) return;
                mHasOptionsMenu = value;
                if (mAdded) Activity?.InvalidateOptionsMenu();
            }
        }

        public virtual void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
        {
        }

        public virtual bool OnOptionsItemSelected(IMenuItem item) => false;
        #endregion
    }
}
