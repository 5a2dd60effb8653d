/*
 * Walkthrough controller marker, beside its view.
 */
namespace core.Interfaces.Controllers.Walkthrough
{
    internal interface IWalkthroughController : IController
    {
    }
}
