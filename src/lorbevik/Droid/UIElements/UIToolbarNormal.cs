/*
 * Shows the normal top bar for an activity, using the same attach and detach sequence as the large
 * variant but a different app bar layout id. Attach resolves the views, lets the base toolbar
 * attach, then makes the layout visible. Detach lets the base detach, then sets the layout to
 * Gone. AppBarLayout is assigned only in Attach, so Detach and SetBackgroundColor need a prior
 * Attach.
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
using static Android.Icu.Text.CaseMap;

namespace lorbevik.Droid.UIElements {

    public class UIToolbarNormal : UIToolbar {

        public AppBarLayout AppBarLayout { get; private set; }

        public UIToolbarNormal(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        public UIToolbarNormal(Context context) : base(context) { }
        public UIToolbarNormal(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public UIToolbarNormal(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle) { }

        protected void Initialize(BaseActivity activity) {

            AppBarLayout = ((Activity)activity).FindViewById<AppBarLayout>(Resource.Id.uitoolbar_normal_app_bar_layout);

            // The title is looked up among this toolbar's own child views, while the search bar
            // below is looked up inside the app bar layout.
            TitleTextView = FindViewById<TextView>(Resource.Id.uitoolbarlayout_title_text_view);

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
        /// Applies the colour to this view and to the app bar layout as well.
        /// </summary>
        public override void SetBackgroundColor(Color color) {
            base.SetBackgroundColor(color);
            AppBarLayout.SetBackgroundColor(color);
        }

    }

}
