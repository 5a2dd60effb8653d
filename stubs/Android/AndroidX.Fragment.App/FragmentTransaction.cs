// Stand-in for AndroidX.Fragment.App.FragmentTransaction (AndroidX binding): recorded operations run by the FragmentManager.
using System.Collections.Generic;

namespace AndroidX.Fragment.App
{
    /// <summary>Add / replace / remove operations, optionally a back stack entry (named), committed to its manager.</summary>
    public partial class FragmentTransaction : Java.Lang.Object, FragmentManager.IBackStackEntry
    {
        internal sealed class Op
        {
            internal Fragment Fragment;
            internal int ContainerId;
            internal string Tag;
            internal bool Add, Replace;
        }

        readonly FragmentManager mManager;
        internal List<Op> mOps = new List<Op>();
        internal bool mAddToBackStack;

        internal FragmentTransaction(FragmentManager pManager)
        {
            mManager = pManager;
        }

        /// <summary>The back stack entry's name.</summary>
        public string Name { get; private set; }

        public FragmentTransaction Add(int containerViewId, Fragment fragment, string tag)
        {
            mOps.Add(new Op { Fragment = fragment, ContainerId = containerViewId, Tag = tag, Add = true });
            return this;
        }

        public FragmentTransaction Add(Fragment fragment, string tag) => Add(0, fragment, tag);

        public FragmentTransaction Replace(int containerViewId, Fragment fragment, string tag)
        {
            mOps.Add(new Op { Fragment = fragment, ContainerId = containerViewId, Tag = tag, Add = true, Replace = true });
            return this;
        }

        public FragmentTransaction Remove(Fragment fragment)
        {
            mOps.Add(new Op { Fragment = fragment, ContainerId = fragment.mContainerId });
            return this;
        }

        public FragmentTransaction AddToBackStack(string name)
        {
            mAddToBackStack = true;
            Name = name;
            return this;
        }

        /// <summary>
        /// All four animation arguments are ignored and nothing is recorded, whereas AndroidX
        /// applies them to the operations that follow.
        /// </summary>
        public FragmentTransaction SetCustomAnimations(int enter, int exit, int popEnter, int popExit) => this;

        public int Commit()
        {
            mManager.Enqueue(this);
            // This stub always returns 0; AndroidX returns the back stack entry's id, or a
            // negative number when AddToBackStack was not called.
            return 0;
        }

        public int CommitAllowingStateLoss() => Commit();
    }
}
