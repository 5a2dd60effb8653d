/*
 * Supplies walkthrough_layout_p; WalkthroughController uses it on non-tablet devices.
 */
namespace lorbevik.Droid.Controllers.Walkthrough
{
    internal sealed class WalkthroughView_P : WalkthroughView
    {
        protected override int Layout => Resource.Layout.walkthrough_layout_p;
    }
}
