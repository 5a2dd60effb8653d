/*
 * Shows the data-management settings screen as a vertical list of settings elements supplied by
 * its controller. The abstract view inflates a layout chosen by a phone or tablet subclass, finds
 * the RecyclerView in it, and attaches a SettingsAdapter built over Controller.Elements.
 * RefreshElements later pushes the controller's current list into that adapter. The controller
 * builds its view while it is being constructed, choosing the subclass from device.IsTablet.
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
    abstract class SettingsDataManagementView : View<SettingsDataManagementController>, ISettingsDataManagementView
    {
        protected RecyclerView RecyclerView;

        private SettingsAdapter adapter;

        protected abstract int Layout { get; }

        public override string TitleValue => "SettingsDataManagementTitle".Translate();

        protected SettingsDataManagementView()
        {
            RemoteDataRequired = false;
        }

        /// <summary>
        /// Uses Content and RecyclerView, which stay null until InflateView assigns them, so it
        /// relies on InflateView having run first.
        /// </summary>
        protected override void InflateViewTheme()
        {
            base.InflateViewTheme();
            InflateRecyclerViewTheme();
            Content.SetBackgroundColor(theme.ViewBackgroundPrimary.ToColor());
        }

        /// <summary>
        /// Order matters here. Content must be inflated before the RecyclerView is looked up inside
        /// it, and the adapter is attached before base.InflateView runs.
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

        /// <summary>
        /// Fetches the adapter back from the RecyclerView and gives it Controller.Elements, which
        /// causes a full rebind.
        /// </summary>
        public void RefreshElements()
        {
            (RecyclerView.GetAdapter() as SettingsAdapter).Update(Controller.Elements);
        }

        #region Private Methods

        private void InflateRecyclerViewTheme()
        {
            RecyclerView.SetBackgroundColor(theme.ViewBackgroundPrimary.ToColor());
        }

        private void InflateRecyclerView()
        {
            RecyclerView = Content.FindViewById<RecyclerView>(Resource.Id.settingsDataManagementRecyclerView);
            // Tells the RecyclerView that its own size does not depend on the adapter's contents,
            // so item changes don't make it re-measure itself.
            RecyclerView.HasFixedSize = true;
            RecyclerView.SetLayoutManager(new LinearLayoutManager(Context));
        }

        /// <summary>
        /// The adapter is created once and kept. A later inflation attaches that same instance,
        /// with the last list it received, to the new RecyclerView.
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

    sealed class SettingsDataManagementController : core.Controllers.Settings.SettingsDataManagementController
    {
        public SettingsDataManagementController() : base(BuildView())
        {
        }

        /// <summary>
        /// Static and run before the base constructor, so device.IsTablet at construction fixes the
        /// view subclass for this controller.
        /// </summary>
        static IView BuildView()
        {
            if (device.IsTablet)
            {
                return new SettingsDataManagementView_T();
            }
            else
            {
                return new SettingsDataManagementView_P();
            }
        }
    }

    sealed class SettingsDataManagementView_T : SettingsDataManagementView
    {
        protected override int Layout => Resource.Layout.settings_data_management_tablet;

        public SettingsDataManagementView_T() : base()
        {
        }
    }

    sealed class SettingsDataManagementView_P : SettingsDataManagementView
    {
        protected override int Layout => Resource.Layout.settings_data_management_phone;

        public SettingsDataManagementView_P() : base()
        {
        }
    }
}
