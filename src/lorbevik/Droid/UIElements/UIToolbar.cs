/*
 * An abstract AppCompat toolbar that an activity installs as its support action bar; it holds a
 * title view and a UISearchBarView. Subclasses must assign SearchBarView and TitleTextView before
 * Attach, SetTitle or SetSearchController run, since each uses them without a null check. After
 * Attach the search bar stays hidden until SetSearchController wires its callbacks and shows it.
 */
using System;
using Android.Content;
using AndroidX.AppCompat.Widget;
using AndroidX.Core.Content;
using Android.Graphics;
using Android.Util;
using lorbevik.Droid.Activities;
using core.Enums.Utils;
using Android.Graphics.Drawables;
using Android.Content.Res;
using System.Diagnostics.Contracts;

namespace lorbevik.Droid.UIElements
{
    public abstract class UIToolbar : Toolbar
    {
        public UISearchBarView SearchBarView { get; protected set; }
        public Android.Widget.TextView TitleTextView { get; protected set; }

        public UIToolbar(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer) { }
        public UIToolbar(Context context) : base(context) { }
        public UIToolbar(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public UIToolbar(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle) { }

        public virtual void Attach(BaseActivity activity)
        {
            Visibility = Android.Views.ViewStates.Visible;

            activity.SetSupportActionBar(this);
            // The action bar's own title is emptied; the text shown comes from SetTitle through
            // TitleTextView.
            activity.SupportActionBar.Title = string.Empty;

            // This runs on every Attach, so SetSearchController must be called after Attach for
            // the search bar to stay visible.
            SearchBarView.Hide();
        }

        public virtual void Detach()
        {
            // This only hides the toolbar; it remains the activity's support action bar.
            Visibility = Android.Views.ViewStates.Gone;
        }

        public void SetTitle(string pTitle)
        {
            TitleTextView.Text = pTitle;
        }

        public string GetTitle()
        {
            return TitleTextView.Text;
        }

        public void SetSearchController(Action<string> pOnSearch, Action pOnSearchStarted, Action pOnSearchEnded)
        {
            SearchBarView.OnSearch = pOnSearch;
            SearchBarView.OnSearchStarted = pOnSearchStarted;
            SearchBarView.OnSearchEnded = pOnSearchEnded;
            SearchBarView.Show();
        }
    }
}
