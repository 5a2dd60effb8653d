// Stand-in for Android.App.Dialog (Xamarin.Android binding); its own window holds the content, Showing lists what is on screen.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Views;

namespace Android.App
{
    public partial class Dialog : Java.Lang.Object, IDialogInterface
    {
        /// <summary>The dialogs on screen now, oldest first.</summary>
        public static List<Dialog> Showing = new List<Dialog>();

        private IDialogInterfaceOnShowListener onShowListener;
        /// <summary>Shown and not dismissed since (a hidden dialog is still there).</summary>
        private bool attached;
        private bool cancelable = true;

        public Dialog(Context context)
        {
            Context = context;
            Window = new Window(context);
        }

        public Context Context { get; private set; }

        public Window Window { get; private set; }

        public bool IsShowing { get; private set; }

        public event EventHandler CancelEvent;
        public event EventHandler DismissEvent;

        public bool RequestWindowFeature(int featureId) { return true; }

        public virtual void SetContentView(View view) { Window.SetContentView(view); }

        public T FindViewById<T>(int id) where T : View { return Window.DecorView.FindViewById<T>(id); }

        public void SetCancelable(bool flag) { cancelable = flag; }

        public void SetOnShowListener(IDialogInterfaceOnShowListener listener) { onShowListener = listener; }

        /// <summary>Puts the dialog on screen (last in Showing) and calls the show listener.</summary>
        public virtual void Show()
        {
            if (IsShowing) return;
            IsShowing = attached = true;
            Showing.Add(this);
            StandIn.ViewTree.ScheduleLayout(Window.DecorView);
            onShowListener?.OnShow(this);
        }

        /// <summary>Takes it off screen without dismissing it.</summary>
        public virtual void Hide()
        {
            IsShowing = false;
            Showing.Remove(this);
        }

        public virtual void Dismiss()
        {
            bool vWasAttached = attached;
            IsShowing = attached = false;
            Showing.Remove(this);
            if (vWasAttached) DismissEvent?.Invoke(this, EventArgs.Empty);
        }

        public virtual void Cancel()
        {
            if (attached) CancelEvent?.Invoke(this, EventArgs.Empty);
            Dismiss();
        }

        /// <summary>The back key while the dialog is on top: cancels it when it is cancelable.</summary>
        public virtual void OnBackPressed()
        {
            if (cancelable) Cancel();
        }
    }
}
