using System;
using System.Collections.Generic;

using Android.Content;
using Android.Views;
using Android.Widget;
using Android.Content.PM;

using AndroidX.Fragment.App;
using lorbevik.Droid.Activities;
using lorbevik.Droid.Utils;
using core.Controllers;
using core.Events;
using lorbevik.Droid.Controllers;
using core.Interfaces.Controllers;
using core.Context;
using core.Interfaces.Context;
using lorbevik.Droid.Controllers.Home;
using lorbevik.Droid.Controllers.Settings;
using lorbevik.Droid.Controllers.Scanner;
using core.Models;
using lorbevik.Droid.Controllers.Vehicles;
using View = lorbevik.Droid.Controllers.View;

namespace lorbevik.Droid.Modules
{
    /// <summary>
    /// Mobile application navigation.
    /// </summary>
    internal class Navigation : core.Modules.Navigation
    {
        /// <summary>
        /// Get the current fragment manager.
        /// </summary>
        /// <returns>Fragment manager of the current activity</returns>
        private FragmentManager currentFragmentManager { get => ((FragmentActivity)PCL.CurrentActivity).SupportFragmentManager; }


        /// <summary>
        /// Get the current controller stack.
        /// </summary>
        /// <returns>Navigation stack of the current activity</returns>
        private List<Fragment> currentStack { get => PCL.CurrentActivity.navigationStack; }


        /// <summary>
        /// Get the stack back entries.
        /// </summary>
        /// <returns>Number of entries in the back stack</returns>
        public int BackStackEntries { get => currentFragmentManager.BackStackEntryCount; }


        /// <summary>
        /// Get the stack entries.
        /// </summary>
        /// <returns>Number of entries in the current stack</returns>
        public int Entries { get => currentStack.Count; }


        /// <summary>
        /// Get the technical view.
        /// </summary>
        /// <returns>Technical view instance</returns>
        public TechnicalView TechnicalView { get; private set; }


        /// <summary>
        /// Get the starting controller.
        /// </summary>
        /// <returns>Controller</returns>
        public Controller StartController { get; private set; }


        /// <summary>
        /// Controller pending stack.
        /// </summary>
        private Stack<Controller> pendingControllers = new Stack<Controller>();


        /// <summary>
        /// Simple constructor.
        /// </summary>
        /// <param name="pCore">Core</param>
        public Navigation(PCL pCore) : base(pCore)
        { }


        /// <summary>
        /// Initialization function.
        /// </summary>
        public override void Initialize()
        {
            // Initialize the technical controller.
            TechnicalController technicalController = new TechnicalController();

            // Keep a reference on the vision controller view.
            TechnicalView = (TechnicalView)technicalController.GetView();

            // Make vision controller fragment top.
            Top(technicalController, false);

            // Check if walkthrough flag is true.
            if (core.PCL.storage.GetBooleanValue("WALKTHROUGH_KEY").Value)
            // Walkthrough is not passed.
            {
                // Start walkthrough controller.
                StartController = new lorbevik.Droid.Controllers.Walkthrough.WalkthroughController();
            }
            else
            // Walkthrough is passed.
            {
                // Start home controller.
                StartController = new HomeController();
            }

            // Start
            StartController.Initialize();

            // Make start controller as top page.
            Top(StartController, true);
        }


        /// <summary>
        /// Change top controller.
        /// </summary>
        /// <param name="pController">Controller to add on top of the stack</param>
        /// <param name="pAddToStack">Flag to tell if the controller must be added to the stack</param>
        public void Top(Controller pController, bool pAddToStack)
        {
            // Start fragment manager transaction.
            FragmentTransaction vTransaction = currentFragmentManager.BeginTransaction();

            // Get controller view.
            View vView = (View)pController.GetView();

            // Check if the flag is set to true.
            if (pAddToStack)
            // Add page on the stack.
            {
                // Add controller on the stack.
                currentStack.Add(vView);

                // Add page on the back-stack.
                vTransaction.AddToBackStack(vView.ToString());
            }

            // Replace fragment by the new one.
            vTransaction.Replace(vView.Anchor, vView, vView.ToString());

            // Commit transaction.
            vTransaction.CommitAllowingStateLoss();
        }


        /// <summary>
        /// Change navigation bar theme.
        /// </summary>
        /// <param name="pView">Target view</param>
        public void InflateViewTheme(IView pView)
        {
            // The theme colors are stored as RGB tuples, so ToColor makes them fully opaque.
            Android.Graphics.Color vTitleColor = core.PCL.theme.NavigationBarTextPrimary.ToColor();
            Android.Graphics.Color vBackgroundColor = core.PCL.theme.NavigationBarBackgroundPrimary.ToColor();

            PCL.CurrentActivity.Toolbar.TitleTextView.SetTextColor(vTitleColor);
            PCL.CurrentActivity.Toolbar.SetBackgroundColor(vBackgroundColor);
        }

        /// <summary>
        /// Change status bar theme.
        /// </summary>
        /// <param name="pView">Target view</param>
        private StatusBarVisibility statusBarVisibility;
        private bool statusBarVisibilitySaved = false;
        /// <summary>
        /// The first visibility flags seen are saved once and reused later, so a dark theme can
        /// restore the original status bar appearance.
        /// </summary>
        public void InflateStatusBarViewTheme(IView pView)
        {
            if (!statusBarVisibilitySaved)
            {
                statusBarVisibility = PCL.CurrentActivity.Window.DecorView.SystemUiVisibility;
                statusBarVisibilitySaved = true;
            }

            Android.Graphics.Color vBackgroundColor = core.PCL.theme.NavigationBarBackgroundPrimary.ToColor();

            if (core.PCL.theme.IsDark())
            {
                PCL.CurrentActivity.Window.DecorView.SystemUiVisibility = statusBarVisibility;
            }
            else
            {
                // The light status bar flag is added to the saved visibility flags.
                PCL.CurrentActivity.Window.DecorView.SystemUiVisibility = statusBarVisibility | (StatusBarVisibility)SystemUiFlags.LightStatusBar;
            }

            PCL.CurrentActivity.Window.SetStatusBarColor(vBackgroundColor);
        }


        /// <summary>
        /// Invoke the controller and process the navigation.
        /// </summary>
        /// <param name="pContext">Controller invokation context</param>
        /// <returns>True if the controller is invokable, false instead</returns>
        public override bool InvokeFromContext(InvokationContext pContext)
        {
            // Check if controller is invokable.
            if (!base.InvokeFromContext(pContext))
            {
                // The base class decides whether the controller may be invoked; nothing is pushed
                // when it refuses.
                return false;
            }

            switch (pContext.Mode)
            {
                // Both push modes take the same path; the animation is chosen later inside Push.
                case IInvokationMode.PUSH_RL:
                    return Push(pContext.Controller);

                case IInvokationMode.PUSH_BT:
                    return Push(pContext.Controller);

                // Both chain modes open a child activity; StartChain picks the animation from the
                // controller's modal flag.
                case IInvokationMode.CHAIN_RL:
                    return StartChain(pContext.Controller);

                case IInvokationMode.CHAIN_BT:
                    return StartChain(pContext.Controller);

                default:
                    return false;
            }
        }

        /// <summary>
        /// Catch an event and re-dispatch it to the controllers.
        /// </summary>
        /// <param name="pEvent">CoreEvent core</param>
        public override void CatchEvent(Event pEvent)
        {
            // Controllers are collected from the stacks of every activity and then from the
            // fragment back stack, and each is added only once so none sees the event twice.
            base.CatchEvent(pEvent);

            List<Controller> vControllers = new List<Controller>();

            // Get current view of all activities.
            foreach (BaseActivity vActivity in PCL.Activities)
            {
                // Get current view.
                foreach (Fragment vFragment in vActivity.navigationStack)
                {
                    Controller vController = (vFragment as View).GetController();
                    if (vController != null && !vControllers.Contains(vController))
                    {
                        vControllers.Add(vController);
                    }
                }
            }

            // Get Controllers from all back stack Views.
            for (int vIndex = 0; vIndex < BackStackEntries; vIndex++)
            {
                Controller vController = GetViewAt(vIndex)?.GetController();
                if (vController != null && !vControllers.Contains(vController))
                {
                    vControllers.Add(vController);
                }
            }

            if (vControllers.Count > 0)
            {
                // The list is reversed so the most recently gathered controllers get the event
                // first.
                vControllers.Reverse();
                foreach (Controller vController in vControllers)
                {
                    vController.CatchEvent(pEvent);
                }

                vControllers.Clear();
            }
        }

        /// <summary>
        /// Peek the first view of the stack.
        /// </summary>
        /// <returns>Null if the stack is empty, otherwise the top view</returns>
        public override IView PeekView()
        {
            if (currentStack.Count == 0)
            {
                return null;
            }

            // The count is checked here as well as in InternalPeek, so an empty stack always gives
            // null.
            return InternalPeek() as IView;
        }

        /// <summary>
        /// Peek the view at the provided index.
        /// </summary>
        /// <param name="pIndex">Index</param>
        /// <returns>View</returns>
        public override IView PeekView(int pIndex)
        {
            if (currentStack.Count == 0)
            {
                return null;
            }

            // The index is not range checked; a value outside the stack throws.
            return InternalPeek(pIndex) as IView;
        }

        /// <summary>
        /// Pop the last element of the stack and notify the view.
        /// </summary>
        /// <param name="pController">Callback controller</param>
        public override void Pop(Controller pController)
        {
            core.PCL.logger.Debug(this, "Pop method.");

            // Peek fragment from the stack.
            Fragment vFragment = InternalPeek();

            // Popping an empty stack only logs an error and changes nothing.
            if (vFragment == null)
            {
                core.PCL.logger.Error(this, "Try to pop an empty stack.");
                return;
            }

            // Check if the controller is modal.
            if (pController.Context.IsModal())
            // Yes, the controller is modal, kill the associated child activity.
            {
                // Check that the chain contains only 1 element.
                if (!IsPrimaryStack && currentStack.Count <= 1)
                // Yes, finish the activity.
                {
                    // A modal controller is closed only when it is the last view of a child
                    // activity; in every other modal case nothing is popped.
                    PCL.CurrentActivity.Finish();

                    core.PCL.logger.Debug(this, "Pop a 0 or 1 child secondary stack: host activity finished.");
                }
            }
            // The controller is not modal, pop the last element of the stack.
            else
            {
                if (vFragment is IView)
                {
                    // Get top fragment.
                    IView vView = vFragment as IView;
                    core.PCL.logger.Info(vFragment, "Send ViewDestroyed signal during pop");
                    // The controller is told its view is destroyed before the view leaves the
                    // stack, while the view can still reach it.
                    vView.GetController().OnViewDestroyed();
                }

                // The internal stack and the fragment back stack are popped together so their
                // counts stay in step.
                InternalPop();

                // Pop the top of the fragment page.
                if (BackStackEntries > 0)
                {
                    // The back stack pop runs at once so the next view is on screen before this
                    // method returns.
                    currentFragmentManager.PopBackStackImmediate();
                }
            }
        }

        /// <summary>
        /// Clear navigation stack (exept the first controller).
        /// </summary>
        /// <param name="pIsAnimated">True for animation, false instead</param>
        /// <returns>True in case of success, false instead</returns>
        public override bool PopAll(bool pIsAnimated = true)
        {
            // One entry is left, so the first pushed page survives.
            core.PCL.logger.Debug(this, "PopAll");

            // Iterate on the fragment backstack.
            while (BackStackEntries > 1)
            {
                // Pop current fragment/page.
                InternalPop();

                // Remove top fragment from the back-stack.
                currentFragmentManager.PopBackStackImmediate();
            }

            // Return true at the end.
            return true;
        }

        /// <summary>
        /// Force redirect to a specific controller.
        /// </summary>
        /// <param name="pController">Target controller</param>
        /// <returns>True if success, false instead</returns>
        public override bool Redirect(Controller pController)
        {
            // Inside a child activity the chain is closed first, and the redirect runs again from
            // the callback after the activity has finished.
            if (!IsPrimaryStack)
            {
                StopChain(core.PCL.navigation.PeekView().GetController(), () =>
                {
                    Redirect(pController);
                });

                return true;
            }

            // Home is reached first, and the target is pushed after a short delay so the pops are
            // done before the push.
            RedirectToHome(null);

            core.PCL.tools.DelayExecution(100, () =>
            {
                pController.Push(pController.Context.Mode);
            });

            return true;
        }

        /// <summary>
        /// Force redirect to home controller.
        /// </summary>
        /// <param name="pCallback">Redirect callback</param>
        /// <returns>True in case of success, false instead</returns>
        public override bool RedirectToHome(System.Action pCallback)
        {
            // Initial closing statement.
            while (!IsPrimaryStack)
            {
                // This loop never changes the activity count itself; it relies on the activity
                // list shrinking when an activity finishes, and it spins until then.
                PCL.CurrentActivity.Finish();
            }

            // Clear existing back stack if any.
            PopAll(true);

            // The callback is delayed so the activity closes and back stack pops are done first; a
            // null callback reaches RunOnUIThread unchanged.
            core.PCL.tools.DelayExecution(300, pCallback);

            // Returns operation status.
            return true;
        }


        /// <summary>
        /// Open a new controller using PUSH mode invokation.
        /// </summary>
        /// <param name="pController">Controller to add on top of the stack</param>
        public override bool Push(Controller pController)
        {
            core.PCL.logger.Debug(this, "Push method.");

            // Check if the controller type is modal.
            if (pController.Context.IsModal() && PCL.CurrentActivity == PCL.PrimaryActivity)
            // Yes, the controller type is modal: add it to the stack.
            {
                // Add the controller in the pending stack.
                pendingControllers.Push(pController);

                // Create an intent for the child activity.
                Intent vIntent = new Intent(PCL.Context, typeof(ChildActivity));
                // Child activities are kept out of the recent apps list, so only the primary
                // activity shows there.
                vIntent.AddFlags(ActivityFlags.ExcludeFromRecents);

                // Start a new activity: let new activity triggers the navigation.
                PCL.CurrentActivity.StartActivity(vIntent);

                // Play main activity animation.
                PCL.CurrentActivity.OverridePendingTransition(Animation.PUSH_BT.Enter, 2130772003);

                // Returns operation status.
                return true;
            }
            // The controller type is not modal.
            else
            {
                // Start fragment manager transaction.
                FragmentTransaction vTransaction = currentFragmentManager.BeginTransaction();

                // Get controller view.
                View vView = (View)pController.GetView();

                // Add controller on the stack.
                currentStack.Add(vView);

                // Check if the current stack if is the primary stack.
                if (IsPrimaryStack)
                // Yes, it is the primary stack.
                {
                    // Set animation.
                    vTransaction.SetCustomAnimations(
                        Animation.PUSH_RL.Enter, Animation.PUSH_RL.Exit,
                        Animation.PUSH_RL.PopEnter, Animation.PUSH_RL.PopExit
                    );

                    // Replace fragment by the new one.
                    vTransaction.Replace(vView.Anchor, vView, vView.ToString());
                }
                // No, it is not the primary stack.
                else
                {
                    // Check if the stack contains more than 1 controller.
                    if (currentStack.Count > 1)
                    // Yes, there is more than one controller: set push animation.
                    {
                        // Set animation.
                        vTransaction.SetCustomAnimations(
                            Animation.PUSH_RL.Enter, Animation.PUSH_RL.Exit,
                            Animation.PUSH_RL.PopEnter, Animation.PUSH_RL.PopExit
                        );
                    }

                    // Replace fragment by the new one.
                    vTransaction.Replace(vView.Anchor, vView, vView.ToString());
                }

                // Add page on the back-stack.
                vTransaction.AddToBackStack(vView.ToString());

                // Commit transaction.
                vTransaction.CommitAllowingStateLoss();

                // Returns operation status.
                return true;
            }
        }

        /// <summary>
        /// Start a new navigation chain: pop and close.
        /// </summary>
        /// <param name="pController">Controller</param>
        public override bool StartChain(Controller pController)
        {
            core.PCL.logger.Debug(this, "StartChain method.");

            // Add the controller in the pending stack.
            pendingControllers.Push(pController);

            // Create an intent for the child activity.
            Intent vIntent = new Intent(PCL.Context, typeof(ChildActivity));
            vIntent.AddFlags(ActivityFlags.ExcludeFromRecents);

            // Start a new activity: let new activity triggers the navigation.
            PCL.CurrentActivity.StartActivity(vIntent);

            // Play main activity animation.
            if (pController.Context.IsModal())
            {
                // A modal controller enters from the bottom, others from the right.
                PCL.CurrentActivity.OverridePendingTransition(Animation.CHAIN_BT.Enter, 2130772003);
            }
            else
            {
                PCL.CurrentActivity.OverridePendingTransition(Animation.CHAIN_RL.Enter, 2130772003);
            }

            // Returns operation status.
            return true;
        }

        /// <summary>
        /// Stop chain after a chain start.
        /// </summary>
        /// <param name="pController">Controller used as reference for termination</param>
        public override void StopChain(Controller pController, System.Action pCallback = null)
        {
            core.PCL.logger.Debug(this, "StopChain method.");

            // Check that the current activity is not already finishing.
            if (!PCL.CurrentActivity.IsFinishing)
            {
                // Check if the current activity is one of the child activities.
                if (PCL.CurrentActivity != PCL.PrimaryActivity)
                {
                    // Finish the current activity.
                    PCL.CurrentActivity.Finish();

                    if (pCallback != null)
                    {
                        // The callback is delayed so the finished activity is removed first.
                        core.PCL.tools.DelayExecution(300, pCallback);
                    }
                }
            }
        }

        /// <summary>
        /// Get the number of views this navigation module is handling.
        /// </summary>
        /// <returns>Number of views</returns>
        public override int ViewsCount()
        {
            return Entries;
        }

        /// <summary>
        /// Execute fragment manager pending transactions.
        /// </summary>
        /// <returns>True if a pending transaction has been executed, false instead</returns>
        public bool ExecutePendingTransaction()
        {
            return currentFragmentManager.ExecutePendingTransactions();
        }

        /// <summary>
        /// Execute a pending controller.
        /// </summary>
        /// <returns>True if a pending controller has been executed, false instead</returns>
        public bool ExecutePendingControllers()
        {
            if (pendingControllers.Count == 0)
            {
                return false;
            }

            // The pending stack is last in, first out, so the most recently queued controller is
            // pushed first.
            Push(pendingControllers.Pop());
            // The push transaction is run at once so the view is on screen before this method
            // returns.
            ExecutePendingTransaction();
            return true;
        }

        /// <summary>
        /// Tell if this navigation type is the primary stack.
        /// </summary>
        /// <value>True if it is the primary stack, false instead</value>
        public bool IsPrimaryStack { get => PCL.Activities.Count == 1; }

        /// <summary>
        /// Remove the last element of the stack.
        /// </summary>
        public void InternalPop()
        {
            if (currentStack.Count > 0)
            {
                currentStack.RemoveAt(currentStack.Count - 1);
            }
        }


        /// <summary>
        /// Peek the first element of the stack.
        /// </summary>
        /// <returns>The top fragment if the stack is not empty, otherwise null</returns>
        public Fragment InternalPeek()
        {
            if (currentStack == null || currentStack.Count <= 0)
            {
                return null;
            }

            return currentStack[currentStack.Count - 1];
        }

        /// <summary>
        /// Peek the fragment at the provided index.
        /// </summary>
        /// <param name="pIndex">Index</param>
        /// <returns>The top fragment if the stack is not empty, otherwise null</returns>
        public Fragment InternalPeek(int pIndex)
        {
            if (currentStack == null || currentStack.Count <= 0)
            {
                return null;
            }

            // The index is not range checked, so a value outside the stack throws.
            return currentStack[pIndex];
        }

        /// <summary>
        /// Get a view from the current fragment backstack.
        /// </summary>
        /// <param name="pPosition">Position of the wanted fragment</param>
        /// <returns>The fragment if it exists, null instead</returns>
        public View GetViewAt(int pPosition)
        {
            // Views are added to the back stack under their ToString tag, so that tag finds the
            // fragment again.
            return currentFragmentManager.FindFragmentByTag(currentFragmentManager.GetBackStackEntryAt(pPosition).Name) as View;
        }

        /// <summary>
        /// Navigate to home page.
        /// </summary>
        /// <returns>True in case of success, false instead</returns>
        public override bool NavigateToHome()
        {
            // Home replaces the walkthrough: the walkthrough leaves the stack and the back stack
            // first, so Home is the only view left.
            InternalPop();
            currentFragmentManager.PopBackStackImmediate();
            return (new HomeController()).Push(IInvokationMode.PUSH_RL);
        }

        /// <summary>
        /// Navigate to scanner.
        /// </summary>
        /// <returns>True in case of success, false instead</returns>
        public override bool NavigateToScanner()
        {
            // The scanner opens in its own child activity using a bottom to top chain.
            return (new ScannerController()).StartChain(IInvokationMode.CHAIN_BT);
        }

        /// <summary>
        /// Navigate to settings language.
        /// </summary>
        /// <returns>True in case of success, false instead</returns>
        public override bool NavigateToSettingsLanguage()
        {
            return (new SettingsLanguageController()).Push(IInvokationMode.PUSH_RL);
        }

        /// <summary>
        /// Navigate to settings data management.
        /// </summary>
        /// <returns>True in case of success, false instead</returns>
        public override bool NavigateToSettingsDataManagement()
        {
            return (new SettingsDataManagementController()).Push(IInvokationMode.PUSH_RL);
        }

        /// <summary>
        /// Navigate to settings notifications.
        /// </summary>
        /// <returns>True in case of success, false instead</returns>
        public override bool NavigateToSettingsNotifications()
        {
            return (new SettingsNotificationController()).Push(IInvokationMode.PUSH_RL);
        }

        /// <summary>
        /// Navigate to vehicle FADS.
        /// </summary>
        /// <param name="pVehicle">The vehicle</param>
        /// <returns>True in case of success, false instead</returns>
        public override bool NavigateToVehicleFads(Vehicle pVehicle)
        {
            return (new VehicleFadsController(pVehicle)).Push(IInvokationMode.PUSH_RL);
        }

        /// <summary>
        /// Navigate to vehicle ERGs.
        /// </summary>
        /// <param name="pVehicle">The vehicle</param>
        /// <returns>True in case of success, false instead</returns>
        public override bool NavigateToVehicleErgs(Vehicle pVehicle)
        {
            return (new VehicleErgsController(pVehicle)).Push(IInvokationMode.PUSH_RL);
        }
    }
}
