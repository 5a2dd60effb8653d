/*
 * Shared home screen for phone and tablet, with a pager of the child controllers' views driven by
 * a bottom navigation bar, a floating scanner button, and the data update modal. InflateView
 * inflates the subclass layout, then sets up the pager, navigation bar, floating button and modal
 * in that order, and the theme step colors them afterwards. Swiping a page selects the matching
 * navigation item and shows or hides the scanner button. Tapping an item moves the pager. In both
 * directions the menu item id is used as the page position. The modal methods let the controller
 * drive the update modal's show, progress, error and hide states.
 */
using System;
using System.Collections.Generic;

using Google.Android.Material.BottomNavigation;

using AndroidX.ViewPager.Widget;

using Android.Views;
using Android.Widget;
using Android.Graphics.Drawables;
using Android.Content.Res;

using core.Enums.Controllers;
using core.Enums.Utils;
using core.Interfaces.Controllers;
using core.Interfaces.Navigation;
using core.Utils;
using core.Controllers.Home;
using core.Controllers.Vehicles;
using core.Controllers.VehiclesFavorites;
using core.Controllers.Settings;
using static core.PCL;

using lorbevik.Droid.Utils;
using lorbevik.Droid.Controllers.Vehicles;
using lorbevik.Droid.Controllers.Scanner;
using lorbevik.Droid.Controllers.VehiclesFavorites;
using lorbevik.Droid.Controllers.Settings;
using lorbevik.Droid.UIElements;
using lorbevik.Droid.UIElements.UIModals;
using Android.Runtime;

namespace lorbevik.Droid.Controllers.Home
{
    [global::Android.Runtime.Preserve(AllMembers = true)]
    internal abstract class HomeView : View<HomeController>, IHomeView, IToolbarHidden, BottomNavigationView.IOnNavigationItemSelectedListener
    {
        /// <summary>
        /// One tuple per home menu entry: the EHomeMenu integer used as the item id, its display
        /// value, and its drawable resource.
        /// </summary>
        protected List<Tuple<int, string, int>> MenuElements;

        protected abstract int Layout { get; }

        public abstract void InflateModalsView();

        /// <summary>
        /// The title is empty, and the view also declares IToolbarHidden.
        /// </summary>
        public override string TitleValue => string.Empty;

        protected PagerViewAdapter<IView> PagerViewAdapter { get; private set; }

        protected UIPagerView PagerView { get; private set; }

        protected RelativeLayout BottomNavigationContainerView { get; private set; }

        protected UIBottomNavigationView BottomNavigationView { get; private set; }

        protected UITouchableView FloatingTouchableView { get; private set; }

        protected ImageView FloatingTouchableImageView { get; private set; }

        protected HomeDataUpdateModalView DataUpdateModalView { get; set; } = null;

        protected HomeView()
        {
            RemoteDataRequired = false;
        }

        protected override void InflateViewTheme()
        {
            base.InflateViewTheme();

            InflatePagerViewTheme();
            InflateBottomNavigationViewTheme();
            InflateFloatingTouchableViewTheme();

            Content.SetBackgroundColor(core.PCL.theme.ViewBackgroundPrimary.ToColor());
            ((global::Android.App.Activity)PCL.CurrentActivity).Window.SetNavigationBarColor(core.PCL.theme.BottomNavigationBarBackgroundPrimary.ToColor().Darker(10));
        }

        protected override void InflateView(LayoutInflater inflater, ViewGroup container)
        {
            // Content has to exist first because every helper below looks up its views inside it.
            Content = inflater.Inflate(Layout, container, false);

            InflatePagerView();
            InflateBottomNavigationView();
            InflateFloatingTouchableView();
            InflateModalsView();

            base.InflateView(inflater, container);
        }

        protected override void ManageData() { }

        protected override void ManageView() { }

        public override void Reload()
        {
            base.Reload();
        }

        internal override bool BackButtonWasPressed()
        {
            return false;
        }

        #region PagerView

        private void InflatePagerViewTheme()
        {
            PagerView?.SetBackgroundColor(core.PCL.theme.ViewBackgroundPrimary.ToColor());
        }

        private void InflatePagerView()
        {
            PagerView = Content.FindViewById<UIPagerView>(Resource.Id.home_pager_view);

            // Keeps two pages on each side of the current one alive, so nearby child views are not
            // destroyed while swiping.
            PagerView.OffscreenPageLimit = 2;

            // Unsubscribing first prevents a duplicate handler when the view is inflated again.
            PagerView.PageSelected -= OnPageSelected;
            PagerView.PageSelected += OnPageSelected;

            // When the view is re-inflated but an adapter was already built, the existing adapter
            // is reattached. The early return also skips registering another ChildViewAdded
            // handler.
            if (PagerView.Adapter is null)
            {
                if (PagerViewAdapter is not null)
                {
                    PagerView.Adapter = PagerViewAdapter;
                    return;
                }

                int cCounter = 0;

                // The adapter uses the child fragment manager and gets one page per controller
                // returned by GetControllers.
                PagerView.Adapter = PagerViewAdapter = new PagerViewAdapter<IView>(ChildFragmentManager);
                PagerViewAdapter.AddControllers(Controller.GetControllers());
                PagerViewAdapter.NotifyDataSetChanged();

                // Counts the child views the pager adds and jumps to page 0 without animation once
                // the count reaches one less than the menu size. With 4 menu entries this fires on
                // the third child. Because the test is an equality, it fires at most once.
                PagerView.ChildViewAdded += (sender, e) =>
                {
                    cCounter++;
                    if (MenuElements.Count == cCounter + 1)
                    {
                        PagerView.SetCurrentItem(0, false);
                    }
                };
            }
        }

        /// <summary>
        /// Mirrors the page position into the navigation bar's selected item id, which assumes ids
        /// and positions match.
        /// </summary>
        private void OnPageSelected(object sender, ViewPager.PageSelectedEventArgs e)
        {
            BottomNavigationView.SelectedItemId = e.Position;

            // The scanner button appears only on the vehicles page, and only when its unfiltered
            // vehicle list is non-empty. Every other page hides it.
            if (PagerViewAdapter.Views[e.Position] is IVehiclesView && Controller.VehiclesController.VehiclesFilter.OriginalVehicles.Count > 0) ShowScannerFloatingActionButton();
            else HideScannerFloatingActionButton();
        }

        /// <summary>
        /// Jumps without animation. The selection still goes through OnPageSelected, which updates
        /// the navigation bar and scanner button.
        /// </summary>
        public void NavigateToPage(int pItemId, Action pCallback = null)
        {
            PagerView.SetCurrentItem(pItemId, false);
        }

        #endregion

        #region BottomNavigationBar

        private void InflateBottomNavigationViewTheme()
        {
            GradientDrawable lGradientDrawable = new GradientDrawable();
            lGradientDrawable.SetColor(core.PCL.theme.BottomNavigationBarBackgroundPrimary.ToColor());
            // Rounds only the top corners (15dp), using the same x/y pair order as
            // GradientDrawable corner radii.
            lGradientDrawable.SetCornerRadii(new float[] { 15.ToDP(), 15.ToDP(), 15.ToDP(), 15.ToDP(), 0.ToDP(), 0.ToDP(), 0.ToDP(), 0.ToDP() });

            BottomNavigationContainerView.Background = lGradientDrawable;
            // The same drawable instance backs both the container and the navigation view.
            BottomNavigationView.Background = lGradientDrawable;

            // The first entry matches unchecked items and the second matches checked ones, giving
            // unselected and selected colors for both icons and labels.
            ColorStateList cColorStateList = new ColorStateList(new int[][]
                                                                    {
                                                                    new int[] { -global::Android.Resource.Attribute.StateChecked },
                                                                    new int[] { global::Android.Resource.Attribute.StateChecked }
                                                                    },
                                                                    new int[] { core.PCL.theme.BottomNavigationBarItemUnSelectedPrimary.ToColor(), core.PCL.theme.BottomNavigationBarItemSelectedPrimary.ToColor() });
            BottomNavigationView.ItemIconTintList = cColorStateList;
            BottomNavigationView.ItemTextColor = cColorStateList;
        }

        private void InflateBottomNavigationView()
        {
            BottomNavigationContainerView = Content.FindViewById<RelativeLayout>(Resource.Id.bottom_navigation_container_view);
            BottomNavigationView = Content.FindViewById<UIBottomNavigationView>(Resource.Id.bottom_navigation_view);

            MenuElements = new List<Tuple<int, string, int>>();
            foreach (EHomeMenu lHomeMenu in Controller.HomeMenu) MenuElements.Add(new Tuple<int, string, int>((int)lHomeMenu, lHomeMenu.GetValue(), lHomeMenu.GetEImage().GetDrawableResource()));

            // Clearing first prevents duplicate items when the menu is rebuilt on re-inflation.
            BottomNavigationView.Menu.Clear();
            BottomNavigationView.Add(MenuElements);
            BottomNavigationView.SetOnNavigationItemSelectedListener(this);
            BottomNavigationView.ItemHorizontalTranslationEnabled = false;
        }

        /// <summary>
        /// Returning true lets the tapped item display as selected. The animated page change then
        /// raises OnPageSelected.
        /// </summary>
        public bool OnNavigationItemSelected(IMenuItem item)
        {
            PagerView?.SetCurrentItem(item.ItemId, true);
            return true;
        }

        #endregion

        #region FloatingActionsButtons

        protected virtual void InflateFloatingTouchableViewTheme()
        {
            FloatingTouchableView.DefaultColor = core.PCL.theme.ViewFloatingActionButtonBackgroundPrimary.ToColor();
            FloatingTouchableView.HighlightColor = core.PCL.theme.ViewFloatingActionButtonBackgroundPrimary.ToColor().Darker(10);

            FloatingTouchableImageView.SetImageDrawable(EImage.Icon_Scan_Black.GetDrawable(Context, core.PCL.theme.ViewFloatingActionButtonPrimary.ToColor()));

            FloatingTouchableView.Radius = 30.ToDP();
            FloatingTouchableView.TopRoundedCorners = FloatingTouchableView.BottomRoundedCorners = true;
        }

        private void InflateFloatingTouchableView()
        {
            FloatingTouchableView = Content.FindViewById<UITouchableView>(Resource.Id.floating_action_touchable_view);
            FloatingTouchableImageView = Content.FindViewById<ImageView>(Resource.Id.floating_action_imageview);

            FloatingTouchableView.UserInteractionEnabled = true;
            // Tapping the floating button hands control to the controller's scanner action.
            FloatingTouchableView.Callback = () => { Controller.OnScannerClick(); };
        }

        private void ScannerButtonOnClick(object sender, EventArgs e)
        {
            Controller.OnScannerClick();
        }

        public void ShowScannerFloatingActionButton()
        {
            // Shows and hides the button by animating its scale, so it keeps its place in the
            // layout. Hiding shrinks it to 1% of its size.
            FloatingTouchableView.Animate().ScaleX(1.0f).ScaleY(1.0f);
        }

        public void HideScannerFloatingActionButton()
        {
            FloatingTouchableView.Animate().ScaleX(0.01f).ScaleY(0.01f);
        }
        #endregion

        #region Modals

        /// <summary>
        /// The retry callback is the same action as the show callback, so retry re-runs whatever
        /// the controller does when the modal opens.
        /// </summary>
        public void ShowDataUpdateModal(Action pOnShowCallback, Action pOnHideCallback)
        {
            DataUpdateModalView = GetModalView(DataUpdateModalView) as HomeDataUpdateModalView;

            DataUpdateModalView.OnShowCallback = pOnShowCallback;
            DataUpdateModalView.OnHideCallback = pOnHideCallback;
            DataUpdateModalView.OnRetryCallback = pOnShowCallback;

            DataUpdateModalView.Show();
        }

        public void ManageDataUpdateModalProgress(double pPercentage)
        {
            // Null-safe, so progress reports that arrive before a modal exists are ignored. The
            // error and hide methods expect the modal to be set.
            DataUpdateModalView?.ManageProgress(pPercentage);
        }

        public void ManageDataUpdateModalError(string pTitle, string pError)
        {
            DataUpdateModalView.ManageError(pTitle, pError);
        }

        public void HideDataUpdateModal()
        {
            // The hide callback is cleared before Hide, so the callback given to
            // ShowDataUpdateModal is no longer attached when the code itself hides the modal.
            DataUpdateModalView.OnHideCallback = null;
            DataUpdateModalView.Hide();
        }

        #endregion
    }
}
