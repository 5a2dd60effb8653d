using System;
using Android.Graphics;
using Android.Views;
using System.Runtime;
using System.Diagnostics.Contracts;

namespace lorbevik.Droid.Utils
{
    /// <summary>
    /// Reports keyboard open and close by comparing the root view height with the visible window
    /// frame on every layout pass.
    /// </summary>
    public sealed class GlobalLayoutListener : Java.Lang.Object, ViewTreeObserver.IOnGlobalLayoutListener
    {
        // toto jsou parametry v DP
        // pokud chces udelat vyssi listener, zvys tuhle konstantu
        // originalni 128
        static int SOFT_KEYBOARD_HEIGHT_DP_THRESHOLD = 128;
        /// <summary>
        /// Both callbacks are called without a null check, so both must be given.
        /// </summary>
        Action? onShowCallback;
        Action? onHideCallback;
        /// <summary>
        /// Starts false, meaning the keyboard is taken as closed until the first layout shows
        /// otherwise.
        /// </summary>
        bool lastKeyboardState;
        View view;

        /// <summary>
        /// Sleduje stav klavesnice
        /// </summary>
        /// <param name="pView">View ktery drzis</param>
        /// <param name="pOnShowCallback">Co se dela, kdyz je keyboard zobrazen</param>
        /// <param name="pOnHideCallBack">Co se dela, kdyz je keyboard skryt</param>
        public GlobalLayoutListener(View pView, Action pOnShowCallback, Action pOnHideCallBack)
        {
            view = pView;
            onShowCallback = pOnShowCallback;
            onHideCallback = pOnHideCallBack;
        }        

        /// <summary>
        /// Vola se pri tom, kdyz je rozlozeni hotovo nebo se zmeni
        /// </summary>
        public void OnGlobalLayout()
        {
            Rect r = new Rect();
            // oblast okolo view
            view.GetWindowVisibleDisplayFrame(r);

            // tohle je vetsi, rikame mu ze je zobrazena klavesnice                                
            bool isShown = view.RootView.Height - r.Bottom > SOFT_KEYBOARD_HEIGHT_DP_THRESHOLD.ToDP();

            // pokud je nastaven stejny stav, tak zde nic nedelej
            if (isShown == lastKeyboardState) return;

            lastKeyboardState = isShown;

            if (isShown)
            {
                onShowCallback();
                return;
            }

            onHideCallback();
        }
    }
}
