/*
 * Scan reply with nothing beyond the common Response fields.
 */
namespace core.Services
{
    internal class PostScanResponse : Response
    {
    }
}
