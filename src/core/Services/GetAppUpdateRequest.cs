/*
 * Update request carrying only the device and credential fields it inherits from Request.
 */
namespace core.Services
{
    class GetAppUpdateRequest : Request
    {
    }
}
