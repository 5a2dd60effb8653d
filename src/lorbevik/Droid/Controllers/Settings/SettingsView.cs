/*
 * Settings screen that shows a translated title above a RecyclerView listing the controller's
 * Elements. InflateView inflates the subclass layout, finds the title, and sets up the list with a
 * linear layout manager and a SettingsAdapter. The theme step colors these views and then calls
 * the controller's Reload. Reload here pushes the current Elements into whichever adapter the list
 * holds.
 */
using Android.Views;
using Android.Widget;
using Android.Graphics.Drawables;
using Android.Content.Res;

using AndroidX.RecyclerView.Widget;

using core.Enums.Controllers;
using core.Enums.Utils;
using core.Interfaces.Controllers;
using core.Interfaces.Navigation;
using core.Utils;
using static core.PCL;

using lorbevik.Droid.Utils;
using lorbevik.Droid.Controllers.Scanner;
using lorbevik.Droid.Controllers.Settings;
using lorbevik.Droid.UIElements;
using lorbevik.Droid.UIElements.UIModals;
using Android.Runtime;

namespace lorbevik.Droid.Controllers.Settings
{
    [global::Android.Runtime.Preserve(AllMembers = true)]
    internal abstract class SettingsView : View<SettingsController>, ISettingsView
    {
        public override string TitleValue => StringExtension.Translate("SettingsTitle");

        protected abstract int Layout { get; }

        protected TextView TitleTextView { get; private set; }

        protected RecyclerView RecyclerView { get; private set; }

        protected SettingsAdapter Adapter { get; private set; }

        protected SettingsView()
        {
            RemoteDataRequired = false;
        }

        protected override void InflateViewTheme()
        {
            base.InflateViewTheme();

            InflateTitleViewTheme();
            InflateRecyclerViewTheme();
            Content.SetBackgroundColor(core.PCL.theme.ViewBackgroundPrimary.ToColor());
            // Called last, after the title and list have been found and colored.
            Controller.Reload();
        }

        protected override void InflateView(LayoutInflater inflater, ViewGroup container)
        {
            Content = inflater.Inflate(Layout, container, false);

            InflateTitleView();
            InflateRecyclerView();

            base.InflateView(inflater, container);
        }

        protected override void ManageData() { }

        protected override void ManageView() { }

        /// <summary>
        /// Null-safe, so it does nothing before the list is inflated or while no SettingsAdapter is
        /// attached.
        /// </summary>
        public override void Reload()
        {
            (RecyclerView?.GetAdapter() as SettingsAdapter)?.Update(Controller.Elements);
        }

        private void InflateTitleViewTheme()
        {
            TitleTextView.SetTextColor(core.PCL.theme.ViewTitleTextPrimary.ToColor());
        }

        private void InflateTitleView()
        {
            TitleTextView = Content.FindViewById<TextView>(Resource.Id.title_textview);
            TitleTextView.Text = TitleValue;
        }

        private void InflateRecyclerViewTheme()
        {
            RecyclerView.SetBackgroundColor(core.PCL.theme.ViewBackgroundPrimary.ToColor());
        }

        private void InflateRecyclerView()
        {
            RecyclerView = Content.FindViewById<RecyclerView>(Resource.Id.recyclerview);
            // Declares a fixed-size list, which lets RecyclerView skip some layout passes when the
            // adapter contents change.
            RecyclerView.HasFixedSize = true;
            RecyclerView.SetLayoutManager(new LinearLayoutManager(PCL.CurrentActivity));

            ManageRecyclerView();
        }

        /// <summary>
        /// The first call creates the adapter. Later inflations refresh the kept adapter with the
        /// current Elements and attach it to the newly found RecyclerView if that view has none.
        /// </summary>
        private void ManageRecyclerView()
        {
            if (Adapter is null)
            {
                Adapter = new SettingsAdapter(PCL.CurrentActivity, Controller.Elements);
                RecyclerView.SetAdapter(Adapter);
            }
            else
            {
                Adapter.Update(Controller.Elements);
                if (RecyclerView.GetAdapter() is null) RecyclerView.SetAdapter(Adapter);
            }
        }
    }
}
