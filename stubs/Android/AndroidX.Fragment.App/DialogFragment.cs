// Stand-in for AndroidX.Fragment.App.DialogFragment (AndroidX binding): a fragment shown in its own dialog.
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;

namespace AndroidX.Fragment.App
{
    /// <summary>
    /// Show adds it to a manager; when its view is made it gets OnCreateDialog, then OnCreateView, whose view
    /// becomes the dialog's content, and the dialog is shown. Cancelling or dismissing the dialog removes it.
    /// </summary>
    public partial class DialogFragment : Fragment
    {
        bool mCancelable = true, mDismissed;

        public DialogFragment()
        {
        }

        public Dialog Dialog { get; private set; }

        public bool Cancelable
        {
            get => mCancelable;
            set
            {
                mCancelable = value;
                Dialog?.SetCancelable(value);
            }
        }

        public virtual Dialog OnCreateDialog(Bundle savedInstanceState) => new Dialog(Activity);

        public virtual void OnCancel(IDialogInterface dialog)
        {
        }

        public virtual void Show(FragmentManager manager, string tag)
        {
            mDismissed = false;
            manager.BeginTransaction().Add(this, tag).Commit();
        }

        public virtual void Dismiss() => Close();

        public virtual void DismissAllowingStateLoss() => Close();

        /// <summary>Dismisses the dialog and removes the fragment from its manager.</summary>
        void Close()
        {
            if (mDismissed) return;
            mDismissed = true;
            Dialog?.Dismiss();
            mManager?.BeginTransaction().Remove(this).CommitAllowingStateLoss();
        }

        internal void StandInCreateDialog()
        {
            Dialog vDialog = Dialog = OnCreateDialog(null);
            vDialog.SetCancelable(mCancelable);
            vDialog.CancelEvent += (s, e) => OnCancel(vDialog);
            vDialog.DismissEvent += (s, e) => Close();
        }

        internal void StandInShowDialog(View pView)
        {
            if (pView != null) Dialog.SetContentView(pView);
            Dialog.Show();
        }

        internal void StandInDestroyDialog()
        {
            Dialog vDialog = Dialog;
            Dialog = null;
            mDismissed = true;
            vDialog?.Dismiss();
        }
    }
}
