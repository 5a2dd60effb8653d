// Stand-in for Android.App.Activity (Xamarin.Android binding): lifecycle driven by StandIn.Device, a window, the options menu.
using System;
using System.Linq;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Views;

namespace Android.App
{
    /// <summary>
    /// An activity of the stand-in device. StandIn.Device.Launch creates it (OnCreate, OnResume) and covers
    /// the one below (OnStop); Finish takes it down after the current UI message (OnStop, OnDestroy) and
    /// resumes the one below.
    /// </summary>
    public partial class Activity : Context
    {
        Window mWindow;
        bool mResumed, mMenuCreated, mMenuPending;
        internal bool mCreating, mNoHistory;

        public Activity()
        {
        }

        #region Lifecycle
        protected virtual void OnCreate(Bundle savedInstanceState)
        {
        }

        protected virtual void OnResume()
        {
        }

        protected virtual void OnPostResume()
        {
        }

        protected virtual void OnStop()
        {
        }

        protected virtual void OnDestroy()
        {
        }

        protected virtual void OnNewIntent(Intent intent)
        {
        }

        public Intent Intent { get; set; }

        public bool IsFinishing { get; private set; }

        public bool IsDestroyed { get; private set; }

        /// <summary>Marks the activity finishing; it is stopped and destroyed after the current UI message.</summary>
        public virtual void Finish()
        {
            if (IsFinishing) return;
            IsFinishing = true;
            StandIn.UiThread.Post(() => StandIn.Device.Destroy(this));
        }

        /// <summary>Back key: finishes the activity (FragmentActivity first pops its fragment back stack).</summary>
        public virtual void OnBackPressed()
        {
            if (!StandInPopBackStack()) Finish();
        }

        internal virtual bool StandInPopBackStack() => false;

        /// <summary>Called after OnCreate has returned (Android's OnStart).</summary>
        internal virtual void StandInStart()
        {
        }

        internal void StandInCreate()
        {
            mCreating = true;
            try { OnCreate(null); }
            finally { mCreating = false; }
            if (!IsFinishing) StandInStart();
        }

        internal void StandInResume()
        {
            if (mResumed || IsDestroyed) return;
            mResumed = true;
            OnResume();
            OnPostResume();
            if (!mMenuCreated) InvalidateOptionsMenu();
        }

        internal void StandInStop()
        {
            if (!mResumed) return;
            mResumed = false;
            OnStop();
        }

        internal void StandInDestroy()
        {
            OnDestroy();
            IsDestroyed = true;
        }

        internal void StandInNewIntent(Intent pIntent)
        {
            OnNewIntent(pIntent);
            if (this == StandIn.Device.Top) StandInResume();
        }

        /// <summary>Resumed and not stopped since.</summary>
        internal bool StandInResumed => mResumed;
        #endregion

        #region Window
        public virtual Window Window => mWindow ??= new Window(this);

        public virtual void SetContentView(int layoutResID) => Window.SetContentView(layoutResID);

        public View FindViewById(int id) => Window.DecorView.FindViewById(id);

        public T FindViewById<T>(int id) where T : View => Window.DecorView.FindViewById<T>(id);

        public virtual LayoutInflater LayoutInflater => LayoutInflater.From(this);

        public virtual MenuInflater MenuInflater => new MenuInflater(this);

        public virtual ScreenOrientation RequestedOrientation { get; set; } = ScreenOrientation.Unspecified;

        public virtual void OverridePendingTransition(int enterAnim, int exitAnim)
        {
        }
        #endregion

        #region Options menu
        /// <summary>The options menu, built after the first resume and on every InvalidateOptionsMenu.</summary>
        public IMenu OptionsMenu { get; } = new StandIn.Menu();

        public virtual bool OnCreateOptionsMenu(IMenu menu) => true;

        public virtual bool OnOptionsItemSelected(IMenuItem item) => false;

        /// <summary>Rebuilds the menu after the current UI message: clear, OnCreateOptionsMenu, then the fragments' menus.</summary>
        public virtual void InvalidateOptionsMenu()
        {
            if (mMenuPending) return;
            mMenuPending = true;
            StandIn.UiThread.Post(() =>
            {
                mMenuPending = false;
                if (IsDestroyed) return;
                mMenuCreated = true;
                OptionsMenu.Clear();
                OnCreateOptionsMenu(OptionsMenu);
                StandInCreateFragmentMenus(OptionsMenu);
            });
        }

        internal virtual void StandInCreateFragmentMenus(IMenu pMenu)
        {
        }

        internal virtual bool StandInFragmentItemSelected(IMenuItem pItem) => false;

        /// <summary>A tap on an options menu item (or on the Up button, id Android.Resource.Id.Home).</summary>
        public bool StandInSelect(IMenuItem pItem) => OnOptionsItemSelected(pItem) || StandInFragmentItemSelected(pItem);
        #endregion

        #region Threads, permissions, intents
        public void RunOnUiThread(Action action)
        {
            if (StandIn.UiThread.IsCurrent) action();
            else StandIn.UiThread.Post(action);
        }

        public virtual void OnRequestPermissionsResult(int requestCode, string[] permissions, [GeneratedEnum] Permission[] grantResults)
        {
        }

        /// <summary>Waits for the user's answer (StandIn.Device.AnswerPermission); answered at once when all are granted.</summary>
        public void RequestPermissions(string[] permissions, int requestCode)
        {
            StandIn.Device.PendingPermission = (this, requestCode, permissions);
            if (permissions.All(StandIn.Device.Granted.Contains)) StandIn.UiThread.Post(() => StandIn.Device.AnswerPermission(permissions, true));
        }
        #endregion
    }
}
