/*
 * Phone home view that supplies the phone layout and phone data update modal, and shows snackbars
 * inside the layout's message container. While a snackbar is shown, the bottom navigation
 * container takes on the snackbar layout's background. The action passed to the snackbar callback
 * listener rebuilds the themed background with rounded top corners.
 */
using System;
using Android.Runtime;
using Android.Graphics.Drawables;
using Google.Android.Material.BottomNavigation;
using Google.Android.Material.Snackbar;

using Android.Graphics;
using AndroidX.ViewPager.Widget;
using AndroidX.CoordinatorLayout.Widget;
using Color = Android.Graphics.Color;
using Snackbar = Google.Android.Material.Snackbar.Snackbar;
using lorbevik.Droid.Utils;

namespace lorbevik.Droid.Controllers.Home
{
    [global::Android.Runtime.Preserve(AllMembers = true)]
    internal sealed class HomeView_P : HomeView
    {
        protected override int Layout => Resource.Layout.view_home_p;

        public override void InflateModalsView()
        {
            // The modal is created only once, so later inflations reuse the existing instance.
            if (DataUpdateModalView is null) DataUpdateModalView = new HomeDataUpdateModalView_P(this);
        }

        public override void DisplaySnackbar(string pText)
        {
            Snackbar lSnackBar = Snackbar.Make(Content.FindViewById<CoordinatorLayout>(Resource.Id.modal_message_container), pText, Snackbar.LengthLong);
            Snackbar.SnackbarLayout lSnackBarLayout = (Snackbar.SnackbarLayout)lSnackBar.View;

            // Gives the navigation container the snackbar layout's background while the snackbar
            // is displayed.
            BottomNavigationContainerView.Background = lSnackBarLayout.Background;

            // Rebuilds the same top-rounded themed background that the base theme step applies to
            // the container.
            lSnackBar.AddCallback(new SnackbarCallbackListener(() =>
            {
                GradientDrawable lGradientDrawable = new GradientDrawable();
                lGradientDrawable.SetColor(core.PCL.theme.BottomNavigationBarBackgroundPrimary.ToColor());
                lGradientDrawable.SetCornerRadii(new float[] { 15.ToDP(), 15.ToDP(), 15.ToDP(), 15.ToDP(), 0, 0, 0, 0 });
                BottomNavigationContainerView.Background = lGradientDrawable;
            }));

            lSnackBar.Show();
        }

        public override void DisplaySnackbar(string pText, string pActionText, Action pActionCallback)
        {
            Snackbar lSnackBar = Snackbar.Make(Content.FindViewById<CoordinatorLayout>(Resource.Id.modal_message_container), pText, Snackbar.LengthLong);
            // The snackbar action wraps the callback in a null-conditional call, so a null
            // pActionCallback leaves only the action text.
            lSnackBar.SetAction(pActionText, (obj) => { pActionCallback?.Invoke(); });
            lSnackBar.SetActionTextColor(Color.White);
            Snackbar.SnackbarLayout lSnackBarLayout = (Snackbar.SnackbarLayout)lSnackBar.View;

            BottomNavigationContainerView.Background = lSnackBarLayout.Background;

            lSnackBar.AddCallback(new SnackbarCallbackListener(() =>
            {
                GradientDrawable lGradientDrawable = new GradientDrawable();
                lGradientDrawable.SetColor(core.PCL.theme.BottomNavigationBarBackgroundPrimary.ToColor());
                lGradientDrawable.SetCornerRadii(new float[] { 15.ToDP(), 15.ToDP(), 15.ToDP(), 15.ToDP(), 0, 0, 0, 0 });
                BottomNavigationContainerView.Background = lGradientDrawable;
            }));

            lSnackBar.Show();
        }
    }
}
