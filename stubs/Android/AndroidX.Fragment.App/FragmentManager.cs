// Stand-in for AndroidX.Fragment.App.FragmentManager (AndroidX binding): added fragments, pending transactions, back stack.
using System.Collections.Generic;
using System.Linq;
using Android.Views;

namespace AndroidX.Fragment.App
{
    /// <summary>
    /// The fragments of an activity (or of a parent fragment). Transactions run in commit order; while the host
    /// is inside OnCreate (or has no view yet) they only register fragments, whose views are made once the
    /// host reaches Created. Fragments follow the host: Created (view made), Resumed (OnResume), None (destroyed).
    /// </summary>
    public partial class FragmentManager : Java.Lang.Object
    {
        internal const int None = 0, Attached = 1, Created = 2, Resumed = 3;

        readonly FragmentActivity mHost;
        internal readonly Fragment mParent;
        internal int mState;
        internal readonly List<Fragment> mAdded = new List<Fragment>();
        /// <summary>Fragments not destroyed yet: the added ones and the ones a back stack entry keeps.</summary>
        readonly List<Fragment> mActive = new List<Fragment>();
        readonly List<FragmentTransaction> mBackStack = new List<FragmentTransaction>();
        readonly List<FragmentTransaction> mPending = new List<FragmentTransaction>();
        bool mExecuting;

        internal FragmentManager(FragmentActivity pHost, Fragment pParent)
        {
            mHost = pHost;
            mParent = pParent;
            if (pHost != null) mState = pHost.mCreating ? Attached : pHost.StandInResumed ? Resumed : Created;
            else mState = pParent.View == null ? Attached : pParent.mResumed ? Resumed : Created;
        }

        internal FragmentActivity mActivity => mHost ?? mParent?.Activity;

        public partial interface IBackStackEntry
        {
            string Name { get; }
        }

        #region Public API
        public FragmentTransaction BeginTransaction() => new FragmentTransaction(this);

        public int BackStackEntryCount => mBackStack.Count;

        public IBackStackEntry GetBackStackEntryAt(int index) => mBackStack[index];

        public Fragment FindFragmentByTag(string tag) => mAdded.LastOrDefault(f => f.Tag == tag) ?? mActive.LastOrDefault(f => f.Tag == tag);

        /// <summary>Runs the committed transactions now; true when there was one.</summary>
        public bool ExecutePendingTransactions()
        {
            if (mExecuting) return false;
            bool vDid = false;
            mExecuting = true;
            try
            {
                while (mPending.Count > 0)
                {
                    FragmentTransaction vTransaction = mPending[0];
                    mPending.RemoveAt(0);
                    Run(vTransaction);
                    vDid = true;
                }
            }
            finally { mExecuting = false; }
            return vDid;
        }

        /// <summary>Reverses the last back stack entry now; false when the back stack is empty.</summary>
        public bool PopBackStackImmediate()
        {
            ExecutePendingTransactions();
            if (mBackStack.Count == 0) return false;
            FragmentTransaction vEntry = mBackStack[mBackStack.Count - 1];
            mBackStack.RemoveAt(mBackStack.Count - 1);
            foreach (var vOp in Enumerable.Reverse(vEntry.mOps))
            {
                vOp.Fragment.mBackStackNesting--;
                if (vOp.Add) Remove(vOp.Fragment);
                else Add(vOp.Fragment, vOp.ContainerId, vOp.Fragment.Tag);
            }
            return true;
        }
        #endregion

        #region Transactions
        /// <summary>Queues a committed transaction; it runs after the current UI message (or on ExecutePendingTransactions).</summary>
        internal void Enqueue(FragmentTransaction pTransaction)
        {
            mPending.Add(pTransaction);
            StandIn.UiThread.Post(() => ExecutePendingTransactions());
        }

        internal void Run(FragmentTransaction pTransaction)
        {
            var vOps = new List<FragmentTransaction.Op>();
            foreach (var vOp in pTransaction.mOps)
            {
                if (vOp.Replace)
                {
                    foreach (Fragment vOld in mAdded.Where(f => f.mContainerId == vOp.ContainerId && f != vOp.Fragment).ToList()) vOps.Add(new FragmentTransaction.Op { Fragment = vOld, ContainerId = vOld.mContainerId });
                    vOps.Add(new FragmentTransaction.Op { Fragment = vOp.Fragment, ContainerId = vOp.ContainerId, Tag = vOp.Tag, Add = true });
                }
                else vOps.Add(vOp);
            }
            pTransaction.mOps = vOps;
            foreach (var vOp in vOps)
            {
                if (pTransaction.mAddToBackStack) vOp.Fragment.mBackStackNesting++;
                if (vOp.Add) Add(vOp.Fragment, vOp.ContainerId, vOp.Tag ?? vOp.Fragment.Tag);
                else Remove(vOp.Fragment);
            }
            if (pTransaction.mAddToBackStack) mBackStack.Add(pTransaction);
        }

        void Add(Fragment pFragment, int pContainerId, string pTag)
        {
            if (pFragment.mAdded) return;
            pFragment.mManager = this;
            pFragment.mContainerId = pContainerId;
            pFragment.Tag = pTag;
            pFragment.mAdded = true;
            mAdded.Add(pFragment);
            if (!mActive.Contains(pFragment)) mActive.Add(pFragment);
            if (mState >= Created) CreateView(pFragment);
            if (mState >= Resumed) Resume(pFragment);
            if (pFragment.HasOptionsMenu) mActivity?.InvalidateOptionsMenu();
        }

        /// <summary>Removes a fragment: its view goes; it is destroyed unless a back stack entry keeps it.</summary>
        void Remove(Fragment pFragment)
        {
            if (!pFragment.mAdded) return;
            pFragment.mAdded = false;
            mAdded.Remove(pFragment);
            DestroyView(pFragment);
            if (pFragment.mBackStackNesting <= 0) Destroy(pFragment);
            if (pFragment.HasOptionsMenu) mActivity?.InvalidateOptionsMenu();
        }
        #endregion

        #region Lifecycle
        /// <summary>
        /// Follows the host's state: Attached (registered, no view), Created (views made), Resumed (OnResume),
        /// None (everything destroyed).
        /// </summary>
        internal void StandInMoveTo(int pState)
        {
            mState = pState;
            foreach (Fragment f in mAdded.ToList())
            {
                if (pState >= Created) CreateView(f);
                if (pState >= Resumed) Resume(f);
                else Pause(f);
                if (pState < Created) DestroyView(f);
            }
            if (pState == None)
            {
                foreach (Fragment f in mActive.ToList()) { DestroyView(f); Destroy(f); }
                mAdded.Clear();
            }
        }

        /// <summary>OnCreateView into its container (looked up in the parent fragment's view, then in the activity).</summary>
        void CreateView(Fragment pFragment)
        {
            if (pFragment.View != null || !pFragment.mAdded) return;
            ViewGroup vContainer = null;
            if (pFragment.mContainerId != 0)
            {
                vContainer = (mParent?.View?.FindViewById(pFragment.mContainerId) ?? mActivity.FindViewById(pFragment.mContainerId)) as ViewGroup;
                if (vContainer == null) throw new System.ArgumentException("No view found for id 0x" + pFragment.mContainerId.ToString("x") + " (" + StandIn.ResourceTable.NameOf(pFragment.mContainerId) + ") for fragment " + pFragment);
            }
            var vDialogFragment = pFragment as DialogFragment;
            vDialogFragment?.StandInCreateDialog();
            View vView = pFragment.OnCreateView(LayoutInflater.From(mActivity), vContainer, null);
            pFragment.View = vView;
            if (vView != null && vContainer != null) vContainer.AddView(vView);
            // As on Android, a view made again gets back the state its views had (by id).
            if (vView != null && pFragment.mSavedViewState != null) StandIn.ViewTree.RestoreState(vView, pFragment.mSavedViewState);
            pFragment.mSavedViewState = null;
            vDialogFragment?.StandInShowDialog(vView);
            pFragment.mChildManager?.StandInMoveTo(Created);
        }

        void Resume(Fragment pFragment)
        {
            if (pFragment.mResumed || pFragment.View == null && pFragment.mContainerId != 0) return;
            pFragment.mResumed = true;
            pFragment.OnResume();
            pFragment.mChildManager?.StandInMoveTo(Resumed);
        }

        void Pause(Fragment pFragment)
        {
            if (!pFragment.mResumed) return;
            pFragment.mResumed = false;
            pFragment.mChildManager?.StandInMoveTo(Created);
        }

        /// <summary>OnDestroyView and its view leaves the container; the children keep their place, without views.</summary>
        void DestroyView(Fragment pFragment)
        {
            Pause(pFragment);
            (pFragment as DialogFragment)?.StandInDestroyDialog();
            if (pFragment.View == null) return;
            pFragment.mChildManager?.StandInMoveTo(Attached);
            pFragment.mSavedViewState = StandIn.ViewTree.SaveState(pFragment.View);
            pFragment.OnDestroyView();
            (pFragment.View.Parent as ViewGroup)?.RemoveView(pFragment.View);
            pFragment.View = null;
        }

        void Destroy(Fragment pFragment)
        {
            mActive.Remove(pFragment);
            pFragment.mChildManager?.StandInMoveTo(None);
            pFragment.OnDestroy();
            pFragment.mManager = null;
        }

        /// <summary>
        /// Hook for pagers: registers pFragment under pTag, makes its view into pContainer at once and resumes it
        /// when the host is resumed.
        /// </summary>
        public void StandInAttach(Fragment pFragment, ViewGroup pContainer, string pTag)
        {
            pFragment.mManager = this;
            pFragment.mContainerId = pContainer.Id;
            pFragment.Tag = pTag;
            pFragment.mAdded = true;
            mAdded.Add(pFragment);
            mActive.Add(pFragment);
            View vView = pFragment.OnCreateView(LayoutInflater.From(mActivity), pContainer, null);
            pFragment.View = vView;
            if (vView != null) pContainer.AddView(vView);
            pFragment.mChildManager?.StandInMoveTo(Created);
            if (mState >= Resumed) Resume(pFragment);
        }
        #endregion

        #region Options menu
        internal void StandInCreateMenus(IMenu pMenu)
        {
            foreach (Fragment f in mAdded.ToList())
            {
                if (f.View == null) continue;
                if (f.HasOptionsMenu) f.OnCreateOptionsMenu(pMenu, mActivity.MenuInflater);
                f.mChildManager?.StandInCreateMenus(pMenu);
            }
        }

        internal bool StandInItemSelected(IMenuItem pItem)
        {
            foreach (Fragment f in mAdded.ToList())
            {
                if (f.View == null) continue;
                if (f.HasOptionsMenu && f.OnOptionsItemSelected(pItem)) return true;
                if (f.mChildManager != null && f.mChildManager.StandInItemSelected(pItem)) return true;
            }
            return false;
        }
        #endregion
    }
}
