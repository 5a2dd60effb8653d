/*
 * Drives a three-step walkthrough. Initialize builds the translated steps, and OnStepChanged
 * tracks the shown index and tells the view whether it is on the first or last step. OnStart
 * clears the business database in the background, then either marks the walkthrough done and goes
 * home or shows an error message.
 */
using System.Collections.Generic;
using core.Utils;
using core.Models;
using core.Interfaces.Controllers.Walkthrough;
using core.Interfaces.Controllers;

namespace core.Controllers.Walkthrough
{
    internal class WalkthroughController : Controller<IWalkthroughView>, IWalkthroughController
    {
        public int CurrentStepIndex = 0;

        public List<WalkthroughStep> Steps = new List<WalkthroughStep>();

        public WalkthroughController(IView pView) : base(pView)
        {
        }

        public override void Initialize()
        {
            base.Initialize();

            BuildWalkthroughSteps();
        }

        /// <summary>
        /// Build walkthrough steps.
        /// </summary>
        public void BuildWalkthroughSteps()
        {
            // Titles and descriptions are translated when this list is built, so a language switch
            // shows new text only after this runs again.
            Steps = new List<WalkthroughStep>
            {
                new WalkthroughStep("WalkthroughStepWelcomeTitle".Translate(),
                                    "WalkthroughStepWelcomeDescription".Translate(),
                                    "walkthrough_step_welcome_animation"),
                new WalkthroughStep("WalkthroughStepInternationalisationTitle".Translate(),
                                    "WalkthroughStepInternationalisationDescription".Translate(),
                                    "walkthrough_step_internationalisation_animation"),
                new WalkthroughStep("WalkthroughStepUpdateTitle".Translate(),
                                    "WalkthroughStepUpdateDescription".Translate(),
                                    "walkthrough_step_update_animation")
            };
        }

        /// <summary>
        /// On step changed view.
        /// </summary>
        /// <param name="pIndex">Current index of step.</param>
        public void OnStepChanged(int pIndex)
        {
            CurrentStepIndex = pIndex;
            // With three steps, index 0 gives (true, false), 1 gives (false, false) and 2 gives
            // (false, true); pIndex is stored without a range check.
            View.ManageActionsView(CurrentStepIndex == 0, CurrentStepIndex == Steps.Count - 1);
        }

        /// <summary>
        /// On start clicked.
        /// </summary>
        public async void OnStart()
        {
            View?.BlockUserInterface();
            // RunTask gets three callbacks: the database clear, one that stores false under
            // WALKTHROUGH_KEY and navigates home, and one that shows the delete-error snackbar.
            await PCL.tools.RunTask(() =>
            {
                return PCL.storage.ClearBusinessDatabase();
            },
            () =>
            {
                PCL.storage.SetBooleanValue("WALKTHROUGH_KEY", false);

                PCL.navigation.NavigateToHome();
            },
            () =>
            {
                View.DisplaySnackbar("SettingsDataManagementDeleteActionError".Translate());
            });
            View?.UnblockUserInterface();
        }
    }
}
