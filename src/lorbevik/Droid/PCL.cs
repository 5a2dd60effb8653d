/*
 * Android core of the app. MainActivity creates the single instance, which builds the Android
 * modules in dependency order and starts the navigation on MainActivity. The statics hold the live
 * activity stack, typed views of the core modules and the application context. Links that open
 * MainActivity are passed to the core AppLinks.
 */
using System.Collections.Generic;
using System.Net.Http;
using Android.App;
using Android.Content;
using core.Enums.Utils;
using lorbevik.Droid.Activities;

namespace lorbevik.Droid
{
    internal sealed class PCL : core.PCL
    {
        #region Statics
        /// <summary>
        /// Live activity stack. It exists from process start, because MainActivity pushes itself
        /// before the core is created.
        /// </summary>
        public static Stack<BaseActivity> Activities { get; set; } = new Stack<BaseActivity>();

        /// <summary>
        /// Top of Activities, or null when the stack is empty.
        /// </summary>
        public static BaseActivity CurrentActivity { get => Activities.Count > 0 ? Activities.Peek() : null; }

        /// <summary>
        /// The MainActivity instance the navigation was started on.
        /// </summary>
        public static BaseActivity PrimaryActivity { get; set; }

        /// <summary>
        /// Application context, valid before any module is built.
        /// </summary>
        public static Android.Content.Context Context { get => Android.App.Application.Context; }

        public static Modules.Navigation Navigation { get => navigation as Modules.Navigation; }
        public static Modules.Device Device { get => device as Modules.Device; }
        public static Modules.Permission Permission { get => permission as Modules.Permission; }
        public static Modules.Tools Tools { get => tools as Modules.Tools; }
        #endregion

        #region Constructors
        /// <summary>
        /// Builds and initializes the modules in the order their constructors and Initialize
        /// methods need; navigation comes last and shows the start screen on pActivity.
        /// </summary>
        public PCL(BaseActivity pActivity) : base()
        {
            PrimaryActivity = pActivity;

            logger = new core.Modules.Logger(this);
            storage = new Modules.Storage(this);
            storage.Initialize();
            device = new Modules.Device(this);
            device.Initialize();
            tools = new Modules.Tools(this);
            localization = new Modules.Localization(this);
            localization.Initialize();
            theme = core.Modules.Theme.Initialize(this);
            permission = new Modules.Permission(this);
            notification = new Modules.Notification(this);
            ServiceHandler = new Services.ServiceHandler(new HttpClient());
            appLinks = new core.Modules.AppLinks(this);
            appLinks.Initialize();
            navigation = new Modules.Navigation(this);
            navigation.Initialize();
        }
        #endregion

        #region Statics
        /// <summary>
        /// First launch: starts MainActivity, which creates the core.
        /// </summary>
        public static void Bootstrap(Activity pActivity)
        {
            pActivity.StartActivity(new Intent(pActivity, typeof(MainActivity)));
        }

        /// <summary>
        /// The process is still alive: brings the existing MainActivity back, which gets the
        /// intent through OnNewIntent.
        /// </summary>
        public static void Restart(Activity pActivity)
        {
            Intent vIntent = new Intent(pActivity, typeof(MainActivity));
            vIntent.AddFlags(ActivityFlags.ClearTop | ActivityFlags.SingleTop);
            pActivity.StartActivity(vIntent);
        }
        #endregion

        #region Publics
        /// <summary>
        /// MainActivity was created again while the core survived: the navigation starts over on
        /// the new activity, and the keyboard is observed on its content view.
        /// </summary>
        public void ResetNavigation(BaseActivity pActivity)
        {
            PrimaryActivity = pActivity;
            navigation = new Modules.Navigation(this);
            navigation.Initialize();
            device.RegisterKeyboardObserver();
        }

        /// <summary>
        /// Routes a link to the core AppLinks: custom scheme links by host and query, web links by
        /// their whole URL. An intent without data, such as the launcher's, does nothing.
        /// </summary>
        public void OnIntent(Intent pIntent)
        {
            Android.Net.Uri vUri = pIntent.Data;
            if (vUri == null) return;

            bool vHandled = vUri.Scheme == "lorbevik" ? appLinks.Launch(vUri.Host, vUri.EncodedQuery) : appLinks.Launch(vUri.ToString());
            if (vHandled) LaunchMode = EAppLaunchMode.APP_LINK;
        }
        #endregion
    }
}
