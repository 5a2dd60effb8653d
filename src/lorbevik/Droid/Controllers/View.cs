/*
 * Base fragment for screens. It pairs with a controller and builds a dispatcher container that
 * receives the subclass content, and it keeps a loader overlay on the activity root while remote
 * data is awaited. OnCreateView inflates the loader, toolbar and content. It then shows the
 * content at once, waits behind the loader, or finishes a load that arrived early.
 * SetRemoteDataLoaded later runs ManageData and ManageView and swaps the loader for the content,
 * once. Blocking stops back and right toolbar actions, and the class also handles toolbar set-up,
 * right-action menu items, popups, snackbars and a single modal.
 */
using System;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Text;
using Android.Text.Style;
using Android.Views;
using Android.Views.Animations;
using AndroidX.CoordinatorLayout.Widget;
using AndroidX.Fragment.App;
using AndroidX.RecyclerView.Widget;
using AndroidX.ViewPager.Widget;
using Com.Airbnb.Lottie;
using core.Controllers;
using core.Enums.Utils;
using core.Interfaces.Controllers;
using core.Interfaces.Navigation;
using core.Interfaces.Popups;
using core.Models;
using core.Utils;
using Google.Android.Material.Snackbar;
using lorbevik.Droid.Interfaces;
using lorbevik.Droid.UIElements;
using lorbevik.Droid.UIElements.UIModals;
using lorbevik.Droid.Utils;
using Xamarin.Essentials;
using lorbevik.Droid.UIElements.UIPopup;

namespace lorbevik.Droid.Controllers
{
    internal abstract class View : Fragment, IView, IKeyboardListener
    {
        /// <summary>
        /// RemoteDataLoaded records that data arrived, even before the view exists; Loading mirrors
        /// the loader visibility last requested.
        /// </summary>
        protected bool RemoteDataLoaded, Loading;
        /// <summary>
        /// Content is the subclass layout, added to dispatcherLayout once shown; Loader is a
        /// separate overlay placed on the activity root.
        /// </summary>
        protected Android.Views.View Content, Loader;
        protected UIDispatcher dispatcherLayout;
        /// <summary>
        /// Captured by position in OnCreateOptionsMenu; the right-action setters do nothing until
        /// these are set.
        /// </summary>
        protected IMenuItem rightActionTextItem, firstRightActionIconItem, secondRightActionIconItem;

        protected abstract void ManageData();
        public virtual string TitleValue { get; }
        protected Controller controller { get; set; }

        public View()
        {
            Initialize();
        }

        internal bool IsUserInterfaceBlocked { get; set; }
        protected bool FirstInflate { get; private set; }
        protected bool Managed { get; private set; }
        internal virtual int Anchor => Resource.Id.mContainer;
        public UIPopup Popup { get; private set; }
        public UIModalView modalView { get; private set; }
        /// <summary>
        /// Subclasses set this false in their constructor to show content without waiting for
        /// SetRemoteDataLoaded.
        /// </summary>
        protected bool RemoteDataRequired = true;

        public override Android.Views.View OnCreateView(LayoutInflater pInflater, ViewGroup pContainer, Bundle pInstance)
        {
            // Read before InflateView assigns Content, so it tells whether this is the first
            // build.
            FirstInflate = Content == null;

            if ((PCL.CurrentActivity as Android.App.Activity).Window != null)
                (PCL.CurrentActivity as Android.App.Activity).Window.SetSoftInputMode(SoftInput.AdjustPan | SoftInput.StateAlwaysHidden);

            // The dispatcher and loader must exist before the branches below add views to them.
            InitializeLoadingView(pInflater, pContainer, pInstance);
            PCL.Device.AttachKeyboardListener(this);

            InflateToolbar();
            HandleToolbarLeftAction();
            // After this come three cases. Data reported before the view existed is finished now
            // through SetRemoteDataLoaded, data that is not required shows the content at once,
            // and otherwise the loader waits.
            InflateView(pInflater, pContainer);

            //! Manage data
            if (!Managed && RemoteDataRequired && RemoteDataLoaded)
                SetRemoteDataLoaded();

            //! Data Loaded = true || Data Required = false
            else if (!RemoteDataRequired)
            {
                // The content goes in immediately, and the loader is still added to the root so
                // that BlockUserInterface has one to show.
                dispatcherLayout.AddView(Content);
                PCL.CurrentActivity.Root.AddView(Loader);
            }

            //! Dat Loaded = false || Data Required = true
            else
            {
                // While waiting for data, the content is held back until SetRemoteDataLoaded adds
                // it to the dispatcher.
                PCL.CurrentActivity.Root.AddView(Loader);
                ShowLoadingView(true);
            }

            // The dispatcher is the fragment's view rather than Content, so content can be added
            // later without recreating the view.
            return dispatcherLayout;
        }

        public override void OnResume()
        {
            base.OnResume();

            // Run again on resume so this screen's toolbar kind replaces whatever toolbar is
            // attached.
            InflateToolbar();

            // Focus goes to the controller only when one is set and it asks for focus.
            if (controller != null && controller.ShouldGetFocus)
                controller.OnFocus();
            else
                core.PCL.logger.Debug(this, "Event 'controllerGotFocus' not fired because controller not ready or ignore focus");

        }

        public override void OnDestroyView()
        {
            // The loader sits on the activity root, outside this view, so it leaves with the view;
            // OnCreateView adds a new one.
            (Loader?.Parent as ViewGroup)?.RemoveView(Loader);
            base.OnDestroyView();
        }

        public override void OnDestroy()
        {
            // Releases the keyboard listener added in OnCreateView and the popup, then notifies
            // the controller, which must be set.
            PCL.Device.DetachKeyboardListener(this);
            Popup?.Hide();
            Popup = null;
            controller.OnViewDestroyed();
            base.OnDestroy();
        }

        public override Android.Views.Animations.Animation OnCreateAnimation(int transit, bool enter, int nextAnim)
        {
            // When a pager screen leaves, a 500 ms alpha animation from 1 to 1 keeps it fully
            // visible for that time instead of the default exit.
            if (!enter && this is IPagerView)
            {
                AlphaAnimation anim = new AlphaAnimation(1, 1);
                anim.Duration = 500;

                return anim;
            }

            return base.OnCreateAnimation(transit, enter, nextAnim);
        }

        protected virtual void InflateViewTheme()
        {
        }

        protected virtual void InflateView(LayoutInflater inflater, ViewGroup container)
        {
            InflateViewTheme();
        }

        protected virtual void ManageView()
        {
            // An override that skips base leaves this false, but SetRemoteDataLoaded sets it
            // anyway.
            Managed = true;
        }

        public virtual void Reload()
        {
        }

        public virtual void OnThemeChanged()
        {
            // Re-applies colors on a theme change, covering the view, the toolbar, the status bar
            // and any open popup.
            InflateViewTheme();
            PCL.Navigation.InflateViewTheme(this);
            HandleToolbarLeftAction();
            PCL.Navigation.InflateStatusBarViewTheme(this);
            Popup?.InflateViewTheme();
        }

        public void Initialize()
        {
        }

        public Controller GetController()
        {
            return controller;
        }

        public void SetController(Controller pController)
        {
            controller = pController;
        }

        public void SetRemoteDataLoaded()
        {
            core.PCL.logger.Debug(this, "SetDataLoaded");

            // Runs once: after content has been managed, later calls only log.
            if (Managed)
                return;

            //! Data if needed
            if (RemoteDataRequired)
            {
                //! View not ready
                if (Content == null && Loader == null)
                {
                    core.PCL.logger.Debug(this, "SetDataLoaded called before view ready");
                    // Recorded so OnCreateView shows the content once the view is built.
                    RemoteDataLoaded = true;
                    return;
                }

                // The data step runs before the view is managed. RemoteDataRequired is cleared so
                // that a rebuilt view shows its content directly.
                ManageData();
                RemoteDataLoaded = true;
                RemoteDataRequired = false;
            }
            else
            {
                RemoteDataLoaded = true;
            }

            if (!RemoteDataLoaded)
                return;

            // Trace: a required load arriving after OnCreateView runs ManageData and ManageView,
            // hides the loader and adds Content to the dispatcher.
            ManageView();
            ShowLoadingView(false);
            dispatcherLayout.AddView(Content);
            Managed = true;
        }

        public void BlockUserInterface()
        {
            // Repeated blocks are ignored until the interface is unblocked.
            if (IsUserInterfaceBlocked)
                return;

            core.PCL.logger.Debug(this, "Block user interface.");

            IsUserInterfaceBlocked = true;

            // Both data flags are cleared while the loader covers the screen.
            RemoteDataLoaded = RemoteDataRequired = false;

            ShowLoadingView(true);
        }

        public void UnblockUserInterface()
        {
            // If the view exists and nothing is blocked, or the view is not built yet, this returns
            // without touching flags or the loader.
            if (Loader == null || (Content != null && !IsUserInterfaceBlocked))
            {
                IsUserInterfaceBlocked = false;
                return;
            }

            core.PCL.logger.Debug(this, "Unblock user interface");

            // Unblocking hides the loader but marks the data as required and not loaded again.
            IsUserInterfaceBlocked = RemoteDataLoaded = false;

            RemoteDataRequired = true;

            ShowLoadingView(false);
        }

        public void BlockUserInterface(int pAction)
        {
        }

        public void UnblockUserInterface(int pAction, bool pSuccess = true)
        {
        }

        protected virtual void InitializeLoadingView(LayoutInflater pInflater, ViewGroup pContainer, Bundle pInstance)
        {
            // A new dispatcher and loader are made on each view creation.
            dispatcherLayout = new UIDispatcher(PCL.CurrentActivity);
            Loader = pInflater.Inflate(Resource.Layout.LayoutView_Loader, pContainer, false);
        }

        protected void ShowLoadingView(bool pEnable)
        {
            Loading = pEnable;

            if (pEnable)
                Loader.Visibility = ViewStates.Visible;
            else
                Loader.Visibility = ViewStates.Gone;
        }

        // display popup

        public void DisplayPopup(IPopup pPopup)
        {
            // A new popup is built only when none is showing; a request made while one is visible
            // is dropped.
            if (Popup == null || !Popup.IsShowing)
            {
                Popup = UIPopup.BuildPopup(PCL.CurrentActivity, pPopup);
                Popup.Show();
            }
        }

        // display snackbar
        public virtual void DisplaySnackbar(string pText)
        {
            // Content's layout must contain an mCoordinator CoordinatorLayout.
            Snackbar
                .Make(Content.FindViewById<CoordinatorLayout>(Resource.Id.mCoordinator), pText, Snackbar.LengthLong)
                .Show();
        }

        public virtual void DisplaySnackbar(string pText, string pActionText, Action pActionCallback)
        {
            var snackBar = Snackbar
                .Make(Content.FindViewById<CoordinatorLayout>(Resource.Id.mCoordinator), pText, Snackbar.LengthLong);

            // The action runs the callback if one was given; with a null callback the action is
            // still shown.
            snackBar.SetAction(pActionText, (obj) =>
            {
                pActionCallback?.Invoke();
            });

            // The action text is always white, whatever the theme.
            snackBar.SetActionTextColor((int)Color.White);

            snackBar.Show();
        }

        protected virtual void InflateToolbar()
        {
            if (PCL.CurrentActivity == null)
                return;

            // The previous toolbar is detached first, so a screen that hides the toolbar is left
            // with none attached.
            if (PCL.CurrentActivity.Toolbar != null)
                PCL.CurrentActivity.Toolbar.Detach();

            PCL.Navigation.InflateStatusBarViewTheme(this);

            if (this is IToolbarHidden)
                return;

            // The large or normal toolbar is picked by marker interface and looked up in the
            // activity layout.
            if (this is IToolbarLarge)
                PCL.CurrentActivity.Toolbar = (PCL.CurrentActivity as Android.App.Activity).FindViewById<UIToolbarLarge>(Resource.Id.mLayoutToolbarLarge);
            else
                PCL.CurrentActivity.Toolbar = (PCL.CurrentActivity as Android.App.Activity).FindViewById<UIToolbarNormal>(Resource.Id.mLayoutToolbarNormal);

            PCL.CurrentActivity.Toolbar.Attach(PCL.CurrentActivity);

            (PCL.CurrentActivity as Android.App.Activity).InvalidateOptionsMenu();
            // The menu invalidation above makes Android rebuild the options menu, which recaptures
            // the right-action items.
            PCL.Navigation.InflateViewTheme(this);
        }

        public virtual void SetToolbarTitle(string pTitle)
        {
            PCL.CurrentActivity.Toolbar.SetTitle(pTitle);
        }

        protected void HandleToolbarLeftAction()
        {
            if (PCL.Navigation != null && PCL.CurrentActivity.Toolbar != null)
            {
                var iconColor = core.PCL.theme.NavigationBarTextPrimary.ToColor();

                // Chain and modal contexts show a close icon. Otherwise a back arrow appears only
                // with two or more views in navigation, and with one view the icon is left
                // unchanged.
                if (controller.Context.IsChain() || controller.Context.IsModal())
                    PCL.CurrentActivity.Toolbar.NavigationIcon = EImage.Icon_Close_Black.GetDrawable(Context, iconColor);
                else if (PCL.Navigation.ViewsCount() >= 2)
                    PCL.CurrentActivity.Toolbar.NavigationIcon = EImage.Icon_Full_Arrow_Left_Black.GetDrawable(Context, iconColor);
            }
        }

        protected void SetToolbarRightAction(string pText, bool pEnable)
        {
            if (rightActionTextItem == null)
                return;

            var ss = new SpannableString(pText);

            // Each span covers the whole text: normal style, 15 converted to device pixels, and
            // the theme action color.
            ss.SetSpan(new StyleSpan(TypefaceStyle.Normal), 0, ss.Length(), 0);
            ss.SetSpan(new AbsoluteSizeSpan(15.ToDP()), 0, ss.Length(), 0);

            var textColor = core.PCL.theme.NavigationBarRightActionPrimary.ToColor();
            // Disabled text keeps the same color with its alpha adjusted by 0.50f.
            if (!pEnable)
                textColor = textColor.AdjustAlpha(0.50f);

            ss.SetSpan(new ForegroundColorSpan(textColor), 0, ss.Length(), 0);

            rightActionTextItem.SetTitle(ss);
            rightActionTextItem.SetEnabled(pEnable);
            rightActionTextItem.SetVisible(true);
        }

        protected void SetToolbarRightAction(EImage pImage, Color pColor, bool pEnabled)
        {
            if (firstRightActionIconItem == null)
                return;

            var image = pImage.GetDrawable(Context, pColor);
            firstRightActionIconItem.SetIcon(image);
            firstRightActionIconItem.SetEnabled(pEnabled);
            firstRightActionIconItem.SetVisible(true);

            // The single-icon form hides and disables the second icon when the menu has one.
            if (secondRightActionIconItem == null)
                return;

            secondRightActionIconItem.SetEnabled(false);
            secondRightActionIconItem.SetVisible(false);
        }

        protected void SetToolbarRightActions(EImage pFirstImage, Color pFirstColor, bool pFirstEnabled, EImage pSecondImage, Color pSecondColor, bool pSecondEnabled)
        {
            if (firstRightActionIconItem == null)
                return;

            var firstImage = pFirstImage.GetDrawable(Context, pFirstColor);
            firstRightActionIconItem.SetIcon(firstImage);
            firstRightActionIconItem.SetEnabled(pFirstEnabled);
            firstRightActionIconItem.SetVisible(true);


            // Without a second item only the first icon is set.
            if (secondRightActionIconItem == null)
                return;

            var secondImage = pSecondImage.GetDrawable(Context, pSecondColor);
            secondRightActionIconItem.SetIcon(secondImage);
            secondRightActionIconItem.SetEnabled(pSecondEnabled);
            secondRightActionIconItem.SetVisible(true);
        }

        internal virtual bool BackButtonWasPressed()
        {
            // True means the back press was consumed, so while blocked, back does nothing.
            if (IsUserInterfaceBlocked)
                return true;

            return false;
        }

        internal virtual void RightButtonWasPressed()
        {

        }

        protected bool OnBackButtonPressed()
        {
            // Only an unconsumed press reaches the activity's back handling; the menu event is
            // reported as handled either way.
            if (BackButtonWasPressed() == false)
            {
                ((Android.App.Activity)PCL.CurrentActivity).OnBackPressed();
            }

            return true;
        }

        private bool OnRightButtonPressed()
        {
            // Right actions are ignored while the interface is blocked.
            if (IsUserInterfaceBlocked)
                return false;

            RightButtonWasPressed();

            return true;
        }

        public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
        {
            base.OnCreateOptionsMenu(menu, inflater);

            // Assumes the toolbar menu holds at least three items in this order: the text action,
            // then the first and second icons.
            rightActionTextItem = menu.GetItem(0);
            firstRightActionIconItem = menu.GetItem(1);
            secondRightActionIconItem = menu.GetItem(2);
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            // The system Home id is the press on the toolbar navigation icon.
            if (item.ItemId == Android.Resource.Id.Home)
            {
                OnBackButtonPressed();
            }
            // Each matching menu id below goes through OnRightButtonPressed, and every selection
            // is reported as handled.
            if (item.ItemId == Resource.Id.mMenu_ToolbarNormal_TextRightAction)
            {
                OnRightButtonPressed();
            }
            if (item.ItemId == Resource.Id.mMenu_Toolbar_TextLeftAction)
            {
                OnRightButtonPressed();
            }
            if (item.ItemId == Resource.Id.mMenu_ToolbarNormal_RightActionIcon)
            {
                OnRightButtonPressed();
            }
            return true;
        }

        public UIModalView GetModalView(UIModalView pModalView)
        {
            // A null modal leaves the current one in place; otherwise the current one is dismissed
            // before the new one is kept.
            if (pModalView == null)
                return null;

            DestroyDraggableModal();

            modalView = pModalView;

            return modalView;
        }

        private void DestroyDraggableModal()
        {
            modalView?.Dismiss();
            modalView = null;
        }

        public virtual void OnKeyboardFrameChanged()
        {
        }

        public virtual void OnKeyboardShow()
        {
        }

        public virtual void OnKeyboardHide()
        {
        }
    }
}
