/*
 * Shows the language settings screen as a list of settings elements from its controller, laid out
 * by a phone or tablet subclass. Inflation finds the RecyclerView in the chosen layout and
 * attaches a SettingsAdapter over Controller.Elements. Reload rebinds the list and sets the
 * toolbar title again, so text that depends on the selected language is refreshed.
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
    abstract class SettingsLanguageView : View<SettingsLanguageController>, ISettingsLanguageView
    {
        protected RecyclerView RecyclerView;

        private SettingsAdapter adapter;

        protected abstract int Layout { get; }

        /// <summary>
        /// Expression-bodied, so Translate runs on every read. This is what lets Reload show the
        /// title in a newly selected language.
        /// </summary>
        public override string TitleValue => "SettingsLanguageTitle".Translate();

        protected SettingsLanguageView()
        {
            RemoteDataRequired = false;
        }

        protected override void InflateViewTheme()
        {
            base.InflateViewTheme();
            InflateRecyclerViewTheme();
            Content.SetBackgroundColor(theme.ViewBackgroundPrimary.ToColor());
        }

        /// <summary>
        /// Content must be inflated before InflateRecyclerView searches it, and the adapter is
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

        /// <summary>
        /// The base reload runs first. The adapter then receives the controller's current list and
        /// rebinds every row, and finally the title is read again from TitleValue.
        /// </summary>
        public override void Reload()
        {
            base.Reload();
            (RecyclerView.GetAdapter() as SettingsAdapter).Update(Controller.Elements);
            SetToolbarTitle(TitleValue);
        }

        #region Private Methods

        private void InflateRecyclerViewTheme()
        {
            RecyclerView.SetBackgroundColor(theme.ViewBackgroundPrimary.ToColor());
        }

        private void InflateRecyclerView()
        {
            RecyclerView = Content.FindViewById<RecyclerView>(Resource.Id.settingsLanguageRecyclerView);
            RecyclerView.HasFixedSize = true;
            RecyclerView.SetLayoutManager(new LinearLayoutManager(Context));
        }

        /// <summary>
        /// Creates the adapter only once, so later inflations reattach the same instance.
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

    sealed class SettingsLanguageView_P : SettingsLanguageView
    {
        protected override int Layout => Resource.Layout.settings_language_phone;

        public SettingsLanguageView_P() : base()
        {
        }
    }

    sealed class SettingsLanguageController : core.Controllers.Settings.SettingsLanguageController
    {
        public SettingsLanguageController() : base(BuildView())
        {
        }

        /// <summary>
        /// Runs before the base constructor, so device.IsTablet at construction decides which view
        /// subclass this controller keeps.
        /// </summary>
        static IView BuildView()
        {
            if (device.IsTablet)
            {
                return new SettingsLanguageView_T();
            }
            else
            {
                return new SettingsLanguageView_P();
            }
        }
    }

    sealed class SettingsLanguageView_T : SettingsLanguageView
    {
        protected override int Layout => Resource.Layout.settings_language_tablet;

        public SettingsLanguageView_T() : base()
        {
        }
    }
}
