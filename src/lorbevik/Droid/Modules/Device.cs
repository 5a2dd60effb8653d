/*
 * Supplies the Android side of the device module: screen size and class, locale and model strings,
 * fixed external links, launching other apps through intents, and soft-keyboard tracking.
 * Initialize must run before the size getters, GetInch or IsSmallPhone give meaningful values. It
 * measures the screen, computes the diagonal in inches, and sets IsTablet or else IsPhone. Every
 * Open method launches from PCL.CurrentActivity and returns false after logging if the launch
 * throws. Keyboard events go from a global layout listener on the current activity's content root
 * to each attached IKeyboardListener.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.Hardware;
using Android.OS;
using Android.Telephony;
using Android.Util;
using Android.Views;
using Android.Views.InputMethods;
using Java.Interop;
using Java.Lang;
using Java.Util;
using lorbevik.Droid.Interfaces;
using lorbevik.Droid.Utils;
using Math = System.Math;

namespace lorbevik.Droid.Modules
{
    class Device : core.Modules.Device
    {
        /// <summary>
        /// Attached keyboard listeners, notified in attach order. AttachKeyboardListener refuses
        /// duplicates of non-null listeners.
        /// </summary>
        private List<IKeyboardListener> keyboardListeners;

        /// <summary>
        /// A diagonal of at most 5 inches counts as a small phone in IsSmallPhone.
        /// </summary>
        private const double SMALL_PHONE_INCH_THRESHOLD = 5d;

        /// <summary>
        /// A diagonal of at least 8 inches is needed for tablet treatment in Initialize and for
        /// landscape in DefineScreenOrientation.
        /// </summary>
        private const double TABLET_INCH_THRESHOLD = 8d;

        public Device(PCL pCore) : base(pCore)
        {
            this.keyboardListeners = new List<IKeyboardListener>();
        }

        public override void Initialize()
        {
            base.Initialize();

            // Both calls return the same cached Point, so the display is queried only once.
            Width = GetDimensions().X;
            Height = GetDimensions().Y;

            var metrics = PCL.Context.Resources.DisplayMetrics;

            // True only above SDK 21, and only when the density bucket differs from the measured
            // dpi on either axis after truncation to int.
            bool hasNotch = ((int)Build.VERSION.SdkInt > 21) &&
                ((int)metrics.DensityDpi != (int)metrics.Xdpi || (int)metrics.DensityDpi != (int)metrics.Ydpi);

            // True when the screen layout size class is large or above. This is not enough alone,
            // because the inch test below must also pass.
            bool isTablet = ((PCL.Context.Resources.Configuration.ScreenLayout
                                & Android.Content.Res.ScreenLayout.SizeMask) >= Android.Content.Res.ScreenLayout.SizeLarge);

            var widthDpi = PCL.Context.Resources.DisplayMetrics.Xdpi;
            var heightDpi = PCL.Context.Resources.DisplayMetrics.Ydpi;
            // The diagonal in inches comes from each axis's pixels divided by that axis's dpi. For
            // example, 1600 x 2560 px at 320 dpi gives 5 and 8 inches, so sqrt(25 + 64) ≈ 9.43.
            inch = Math.Sqrt(Math.Pow((double)Width / (double)widthDpi, 2) +
                                 Math.Pow((double)Height / (double)heightDpi, 2));

            // Both tests must hold. 9.43 inches with a large layout gives a tablet. 1080 x 2340 at
            // 400 dpi gives sqrt(2.7² + 5.85²) ≈ 6.44 inches, which is a phone even when the
            // layout is large.
            if ((hasNotch || isTablet) && inch >= TABLET_INCH_THRESHOLD)
            {
                IsTablet = true;
            }
            else
            {
                IsPhone = true;
            }
        }

        /// <summary>
        /// Independent of Initialize. It measures again through the given context and applies only
        /// the 8 inch test, without the layout or notch checks. A 9 inch screen with a normal
        /// layout therefore gets landscape here even though Initialize marks it as a phone.
        /// </summary>
        public static ScreenOrientation DefineScreenOrientation(Context context)
        {
            IWindowManager manager = context.GetSystemService(Context.WindowService).JavaCast<IWindowManager>();
            Point point = new Point();
            manager.DefaultDisplay.GetRealSize(point);
            double screenInchSize = Math.Sqrt(Math.Pow((double)point.X / (double)context.Resources.DisplayMetrics.Xdpi, 2) +
                Math.Pow((double)point.Y / (double)context.Resources.DisplayMetrics.Ydpi, 2));

            return screenInchSize >= TABLET_INCH_THRESHOLD ? ScreenOrientation.SensorLandscape : ScreenOrientation.Portrait;
        }

        public double GetInch()
        {
            return inch;
        }

        /// <summary>
        /// inch stays 0 until Initialize runs, so before that every device counts as a small phone.
        /// </summary>
        public bool IsSmallPhone()
        {
            return inch <= SMALL_PHONE_INCH_THRESHOLD;
        }

        private Point dimensions;
        private double inch;

        /// <summary>
        /// Caches the first result. GetRealSize reports the full display including system
        /// decorations. Later calls return the same mutable Point, so a rotation after the first
        /// call is not reflected, and a caller that changes the Point changes the cache.
        /// </summary>
        public Point GetDimensions()
        {
            if (dimensions != null)
            {
                return dimensions;
            }

            dimensions = new Point();
            IWindowManager manager = PCL.Context.GetSystemService(Context.WindowService).JavaCast<IWindowManager>();
            manager.DefaultDisplay.GetRealSize(dimensions);

            return dimensions;
        }

        /// <summary>
        /// Adds NoHistory and MultipleTask to every intent it builds. On SDK 21 and above it also
        /// adds NewDocument, and below that ClearWhenTaskReset.
        /// </summary>
        private Intent BuildIntent(string pType, Android.Net.Uri pUri = null)
        {
            var intent = new Intent(pType);
            if (pUri != null)
            {
                intent.SetData(pUri);
            }
            var intentFlags = ActivityFlags.NoHistory | ActivityFlags.MultipleTask;

            if ((int)Build.VERSION.SdkInt >= 21)
                intentFlags |= ActivityFlags.NewDocument;
            else
#pragma warning disable 0618
                intentFlags |= ActivityFlags.ClearWhenTaskReset;
            intent.AddFlags(intentFlags);
            return intent;
        }

        /// <summary>
        /// On tablets the stored dimensions are swapped, so height reports Width and width reports
        /// Height.
        /// </summary>
        public override int GetHeight()
        {
            return IsTablet ? Width : Height;
        }

        public override int GetWidth()
        {
            return IsTablet ? Height : Width;
        }

        public override int GetDensity()
        {
            return (int)PCL.Context.Resources.DisplayMetrics.DensityDpi;
        }

        public override string GetLanguage()
        {
            // Upper-cases the configuration locale's language code, so en becomes EN.
            return PCL.Context.Resources.Configuration.Locale.Language.ToUpper();
        }

        public override string GetModel()
        {
            // The prefix test ignores case, so the maker name is not repeated. With manufacturer
            // maker, model maker z1 gives MAKER Z1 and model z1 gives MAKER Z1 as well.
            return Build.Model.ToLower().StartsWith(Build.Manufacturer.ToLower()) ? Build.Model.ToUpper() : Build.Manufacturer.ToUpper() + " " + Build.Model.ToUpper();
        }

        public override string GetPlatform()
        {
            return "Android";
        }

        public override string GetPlatformVersion()
        {
            return Build.VERSION.Release;
        }

        public override string GetStoreUrl()
        {
            return "https://play.google.com/store/apps/details?id=com.torrotor.lorbevik";
        }

        public override string GetPrivacyPolicyUrl()
        {
            return "http://www.vendor.example/android-privacy-policy/";
        }

        public override string GetYoutubeUrl()
        {
            return "vnd.youtube://user/channel/YOUTUBE_CHANNEL_ID";
        }

        public override string GetFacebookUrl()
        {
            return "fb://page/FACEBOOK_PAGE_ID";
        }

        public override bool OpenEmail(string[] pRecipients, string pSubject, string pContent)
        {
            try
            {
                // The intent is built inside the try here, so a failure while filling the extras
                // is also caught and reported as false.
                Intent intent = BuildIntent(Intent.ActionSend);
                intent.PutExtra(Intent.ExtraEmail, pRecipients);
                // message/rfc822 limits the chooser to apps that handle email messages.
                intent.SetType("message/rfc822");
                intent.PutExtra(Intent.ExtraSubject, pSubject);
                intent.PutExtra(Intent.ExtraText, pContent);
                PCL.CurrentActivity.StartActivity(intent);
            }
            catch (System.Exception e)
            {
                core.PCL.logger.Info(this, "Exception (" + e.Message + ") during Open email method.");
                return false;
            }

            return true;
        }

        public override bool OpenBrowser(string pUrl)
        {
            // Only StartActivity is guarded, because the URI is parsed and the intent built before
            // the try. If no app can handle the URI, the launch throws ActivityNotFoundException,
            // which becomes false.
            Intent intent = BuildIntent(Intent.ActionView, Android.Net.Uri.Parse(pUrl));
            try
            {
                PCL.CurrentActivity.StartActivity(intent);
            }
            catch (System.Exception e)
            {
                core.PCL.logger.Info(this, "Exception (" + e.Message + ") during Open browser method.");
                return false;
            }

            return true;
        }

        public override bool OpenYoutube(string pUrl)
        {
            Intent intent = BuildIntent(Intent.ActionView, Android.Net.Uri.Parse(pUrl));
            try
            {
                PCL.CurrentActivity.StartActivity(intent);
            }
            catch (System.Exception e)
            {
                core.PCL.logger.Info(this, "Exception (" + e.Message + ") during Open youtube method.");
                return false;
            }

            return true;
        }

        public override bool OpenFacebook(string pUrl)
        {
            Intent intent = BuildIntent(Intent.ActionView, Android.Net.Uri.Parse(pUrl));
            try
            {
                PCL.CurrentActivity.StartActivity(intent);
            }
            catch (System.Exception e)
            {
                core.PCL.logger.Info(this, "Exception (" + e.Message + ") during Open youtube method.");
                return false;
            }

            return true;
        }

        public override bool OpenStore(string pUrl)
        {
            Intent intent = BuildIntent(Intent.ActionView, Android.Net.Uri.Parse(pUrl));
            try
            {
                PCL.CurrentActivity.StartActivity(intent);
            }
            catch (System.Exception e)
            {
                core.PCL.logger.Info(this, "Exception (" + e.Message + ") during Open store method.");
                return false;
            }

            return true;
        }

        public override bool OpenShare(string pTitle, string pDescription)
        {
            Intent intent = BuildIntent(Intent.ActionSend);
            intent.SetType("text/plain");
            intent.PutExtra(Intent.ExtraSubject, pTitle);
            intent.PutExtra(Intent.ExtraText, pDescription);

            try
            {
                PCL.CurrentActivity.StartActivity(intent);
            }
            catch (System.Exception e)
            {
                core.PCL.logger.Info(this, "Exception (" + e.Message + ") during Open share method.");
                return false;
            }

            return true;
        }

        public override bool OpenSettings()
        {
            // Built directly rather than through BuildIntent, so none of its task flags apply. The
            // package: URI opens this app's own details page.
            Intent intent = new Intent(Android.Provider.Settings.ActionApplicationDetailsSettings, Android.Net.Uri.Parse("package:" + Android.App.Application.Context.PackageName));
            try
            {
                PCL.CurrentActivity.StartActivity(intent);
            }
            catch (System.Exception e)
            {
                core.PCL.logger.Info(this, "Exception (" + e.Message + ") during Open settings method.");
                return false;
            }

            return true;
        }

        /// <summary>
        /// Returns false without adding when the listener is already attached. A null listener
        /// fails the registered check and is added, and the notify loops skip it through ?.
        /// </summary>
        public bool AttachKeyboardListener(IKeyboardListener pListener)
        {
            if (IsKeyboardListenerRegistered(pListener))
            {
                return false;
            }
            keyboardListeners.Add(pListener);

            return true;
        }

        /// <summary>
        /// Returns false for null or unattached listeners. Otherwise it removes the first matching
        /// entry.
        /// </summary>
        public bool DetachKeyboardListener(IKeyboardListener pListener)
        {
            if (!IsKeyboardListenerRegistered(pListener))
            {
                return false;
            }
            return keyboardListeners.Remove(pListener);
        }

        /// <summary>
        /// Stores the root and the listener so UnregisterKeyboardObserver can remove this exact
        /// listener. The listener calls back into OnShowKeyboard and OnHideKeyboard.
        /// </summary>
        public override void RegisterKeyboardObserver()
        {
            ViewGroup root = (ViewGroup)((Activity)PCL.CurrentActivity).FindViewById(Android.Resource.Id.Content);
            keyboardObserverRoot = root;
            keyboardObserver = new GlobalLayoutListener(root, OnShowKeyboard, OnHideKeyboard);
            root.ViewTreeObserver.AddOnGlobalLayoutListener(keyboardObserver);
        }

        private ViewGroup keyboardObserverRoot;
        private GlobalLayoutListener keyboardObserver;

        /// <summary>
        /// Removes only the layout listener added by the last RegisterKeyboardObserver call.
        /// </summary>
        public override void UnregisterKeyboardObserver()
        {
            // Both fields are null until RegisterKeyboardObserver has run, so calling this first
            // throws.
            keyboardObserverRoot.ViewTreeObserver.RemoveOnGlobalLayoutListener(keyboardObserver);
        }

        public override bool IsKeyboardOpen()
        {
            return false;
        }

        public bool IsKeyboardListenerRegistered(IKeyboardListener pListener)
        {
            return pListener != null && keyboardListeners.Contains(pListener);
        }

        /// <summary>
        /// Iterates the live list, so a listener must not attach or detach from inside
        /// OnKeyboardShow. Changing a List during foreach throws InvalidOperationException.
        /// </summary>
        public void OnShowKeyboard()
        {
            foreach (var listener in this.keyboardListeners)
            {
                listener?.OnKeyboardShow();
            }
        }

        /// <summary>
        /// The same rule holds here: attaching or detaching from within OnKeyboardHide breaks the
        /// loop.
        /// </summary>
        public void OnHideKeyboard()
        {
            foreach (var listener in this.keyboardListeners)
            {
                listener?.OnKeyboardHide();
            }
        }

        /// <summary>
        /// Focus is requested first because ShowSoftInput acts on the focused view. A forced toggle
        /// follows.
        /// </summary>
        public void ShowKeyboard(Android.Views.View pView, Android.App.Activity activity)
        {
            pView.RequestFocus();
            var imm = activity.GetSystemService(Context.InputMethodService) as InputMethodManager;
            imm.ShowSoftInput(pView, ShowFlags.Forced);
            imm.ToggleSoftInput(ShowFlags.Forced, HideSoftInputFlags.ImplicitOnly);
        }

        public void HideKeyboard(Android.Views.View pView, Android.App.Activity activity)
        {
            // Does nothing when either argument is null. Otherwise it hides the keyboard for the
            // view's window.
            if (activity != null && pView != null)
            {
                var imm = activity.GetSystemService(Context.InputMethodService) as InputMethodManager;
                imm.HideSoftInputFromWindow(pView.WindowToken, 0);
            }
        }

        public override void ShowNetworkIndicator()
        {
        }

        public override void HideNetworkIndicator()
        {
        }
    }
}
