/*
 * Supplies walkthrough_layout_t; WalkthroughController uses it on tablet devices.
 */
namespace lorbevik.Droid.Controllers.Walkthrough
{
    internal sealed class WalkthroughView_T : WalkthroughView
    {
        protected override int Layout => Resource.Layout.walkthrough_layout_t;
    }
}
