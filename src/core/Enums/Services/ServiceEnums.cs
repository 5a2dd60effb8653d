/*
 * HTTP verbs for requests, and the outcomes a service response handler reports: success,
 * client-side failures, server errors by status, and loss of network.
 */
namespace core.Enums.Services
{
    internal enum EHttpMethod
    {
        Get,
        Put,
        Post,
        Delete
    }

    public enum EResponseHandlerStatus
    {
        SERVICE_SUCCESS,
        SERVICE_CALLBACK_ERROR,
        SERVICE_TIMEOUT_ERROR,
        SERVICE_CANCELATION_ERROR,
        SERVICE_UNKNOWN_ERROR,
        SERVER_MAINTENANCE_ERROR,
        SERVER_401_ERROR,
        SERVER_403_ERROR,
        SERVER_500_ERROR,
        SERVER_UNKNOWN_ERROR,
        NETWORK_CONNECTION_ERROR
    }
}
