/*
 * Walkthrough screen that updates its actions depending on whether the first or the last step is
 * showing.
 */
using core.Interfaces.Navigation;

namespace core.Interfaces.Controllers.Walkthrough
{
    internal interface IWalkthroughView : IView, IToolbarHidden, IToolbar
    {
        void ManageActionsView(bool pIsStart, bool pIsEnd);
    }
}
