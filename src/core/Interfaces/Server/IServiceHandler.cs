/*
 * Server calls: get the app session, get an app update with download progress reported as a
 * double, and post a scan with optional coordinates and an lorbevik id. Each result comes back
 * through a ResultHandler typed by its request and response.
 */
using System;
using core.Services;

namespace core.Interfaces.Server
{
    internal interface IServiceHandler
    {
        void GetAppSession(ServiceContext pContext, ServiceHandler.ResultHandler<GetAppSessionRequest, GetAppSessionResponse> pResultCallback);
        void GetAppUpdate(ServiceContext pContext, ServiceHandler.ResultHandler<GetAppUpdateRequest, GetAppUpdateResponse> pResultCallback, Action<double> pOnDownloadProgressChangedCallback);
        /// <summary>
        /// Latitude and longitude are nullable, so a scan can be posted without a location.
        /// </summary>
        void PostScan(ServiceContext pContext, decimal? pLatitude, decimal? pLongitude, int pLorbevikId, ServiceHandler.ResultHandler<PostScanRequest, PostScanResponse> pResultCallback);
    }
}
