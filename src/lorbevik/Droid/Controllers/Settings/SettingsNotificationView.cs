/*
 * Shows the notification settings screen as a list of settings elements from its controller, with
 * the layout supplied by a phone or tablet subclass. InflateView inflates that layout, finds the
 * RecyclerView and attaches a SettingsAdapter over Controller.Elements. Unlike the other settings
 * views here, this view has no method that pushes a new element list into the adapter.
 */
using Android.Views;
using AndroidX.RecyclerView.Widget;
using core.Controllers.Settings;
using core.Interfaces.Controllers;
using core.Utils;
using static core.PCL;
using lorbevik.Droid.Utils;
using static AndroidX.RecyclerView.Widget.RecyclerView;

namespace lorbevik.Droid.Controllers.Settings
{
    abstract class SettingsNotificationView : View<SettingsNotificationController>, ISettingsNotificationView
    {
        protected RecyclerView RecyclerView;

        private SettingsAdapter adapter;

        protected abstract int Layout { get; }

        public override string TitleValue => "SettingsNotificationTitle".Translate();

        protected SettingsNotificationView()
        {
            RemoteDataRequired = false;
        }

        /// <summary>
        /// Reads Content and RecyclerView, both assigned in InflateView, so it must run after
        /// InflateView.
        /// </summary>
        protected override void InflateViewTheme()
        {
            base.InflateViewTheme();
            InflateRecyclerViewTheme();
            Content.SetBackgroundColor(theme.ViewBackgroundPrimary.ToColor());
        }

        /// <summary>
        /// Content is inflated before the RecyclerView is looked up in it, and the adapter is
        /// attached before base.InflateView runs.
        /// </summary>
        protected override void InflateView(LayoutInflater inflater, ViewGroup container)
        {
            SetToolbarTitle(TitleValue);
            Content = inflater.Inflate(Layout, container, false);
            InflateRecyclerView();
            ManageRecyclerView();
            base.InflateView(inflater, container);
        }

        protected override void ManageData()
        {
        }

        protected override void ManageView()
        {
        }

        #region Private Methods

        private void InflateRecyclerViewTheme()
        {
            RecyclerView.SetBackgroundColor(theme.ViewBackgroundPrimary.ToColor());
        }

        private void InflateRecyclerView()
        {
            RecyclerView = Content.FindViewById<RecyclerView>(Resource.Id.settingsNotificationRecyclerView);
            RecyclerView.HasFixedSize = true;
            // A default LinearLayoutManager lays the rows out vertically in a single column.
            RecyclerView.SetLayoutManager(new LinearLayoutManager(Context));
        }

        /// <summary>
        /// Builds the adapter once, so re-inflating attaches the same instance to the new
        /// RecyclerView.
        /// </summary>
        private void ManageRecyclerView()
        {
            if (adapter == null)
            {
                adapter = new SettingsAdapter(PCL.CurrentActivity, Controller.Elements);
            }
            RecyclerView.SetAdapter(adapter);
        }

        #endregion
    }

    sealed class SettingsNotificationController : core.Controllers.Settings.SettingsNotificationController
    {
        public SettingsNotificationController() : base(BuildView())
        {
        }

        /// <summary>
        /// Static and evaluated before the base constructor, so the tablet or phone view is fixed
        /// when the controller is created.
        /// </summary>
        static IView BuildView()
        {
            if (device.IsTablet)
            {
                return new SettingsNotificationView_T();
            }
            else
            {
                return new SettingsNotificationView_P();
            }
        }
    }

    sealed class SettingsNotificationView_P : SettingsNotificationView
    {
        protected override int Layout => Resource.Layout.settings_notification_phone;

        public SettingsNotificationView_P() : base()
        {
        }
    }

    sealed class SettingsNotificationView_T : SettingsNotificationView
    {
        protected override int Layout => Resource.Layout.settings_notification_tablet;

        public SettingsNotificationView_T() : base()
        {
        }
    }
}
