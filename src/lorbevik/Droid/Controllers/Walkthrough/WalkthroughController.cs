/*
 * Android walkthrough controller that gives the core controller a tablet or phone view, chosen
 * once by device type when it is built.
 */
using core.Controllers.Walkthrough;

namespace lorbevik.Droid.Controllers.Walkthrough
{
    internal sealed class WalkthroughController : core.Controllers.Walkthrough.WalkthroughController
    {
        public WalkthroughController() : base(BuildView())
        {
        }

        static core.Interfaces.Controllers.Walkthrough.IWalkthroughView BuildView()
        {
            return PCL.device.IsTablet
                 ? new WalkthroughView_T()
                 : new WalkthroughView_P();
        }
    }
}
