/*
 * Shows the large top bar for an activity. On Attach it looks up the app bar layout in the
 * activity's view tree and takes the title text view and search bar from inside that layout. It
 * then lets the base toolbar attach and makes the layout visible. Detach reverses this: the base
 * detaches first, then the layout collapses to Gone. AppBarLayout is assigned only during Attach,
 * so Detach and SetBackgroundColor need at least one earlier Attach.
 */
using System;
using Android.App;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using AndroidX.Core.Content;
using AndroidX.Core.View;
using AndroidX.RecyclerView.Widget;
using Google.Android.Material.AppBar;
using Google.Android.Material.BottomNavigation;
using Google.Android.Material.BottomSheet;
using Newtonsoft.Json;
using lorbevik.Droid.Activities;
using lorbevik.Droid.Services;
using lorbevik.Droid.Utils;
using Xamarin.Essentials;
using static Android.App.ActionBar;
using static AndroidX.Core.View.WindowInsetsCompat;
using ActionBar = AndroidX.AppCompat.App.ActionBar;

namespace lorbevik.Droid.UIElements {

    public class UIToolbarLarge : UIToolbar {

        public AppBarLayout AppBarLayout { get; private set; }

        public UIToolbarLarge(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        public UIToolbarLarge(Context context) : base(context) { }
        public UIToolbarLarge(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public UIToolbarLarge(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle) { }

        /// <summary>
        /// Runs on every Attach, so each attach looks the views up again; SearchBarView is built once,
        /// so only one wrapper handles the search bar's clicks.
        /// </summary>
        protected void Initialize(BaseActivity activity) {

            AppBarLayout = ((Activity)activity).FindViewById<AppBarLayout>(Resource.Id.uitoolbarlayout_app_bar_layout);
            TitleTextView = AppBarLayout.FindViewById<TextView>(Resource.Id.uitoolbarlayout_title_text_view);

            SearchBarView ??= new UISearchBarView(AppBarLayout.FindViewById(Resource.Id.uitoolbarlayout_search_bar)) {

                OnSearchStarted = null,
                OnSearchEnded = null

            };

        }

        public override void Attach(BaseActivity activity) {

            Initialize(activity);
            base.Attach(activity);

            AppBarLayout.Visibility = ViewStates.Visible;

        }

        public override void Detach() {

            base.Detach();
            AppBarLayout.Visibility = ViewStates.Gone;

        }

        /// <summary>
        /// Applies the colour to this view and to the app bar layout, so both show the same
        /// background.
        /// </summary>
        public override void SetBackgroundColor(Color color) {
            base.SetBackgroundColor(color);
            AppBarLayout.SetBackgroundColor(color);
        }

    }

}
