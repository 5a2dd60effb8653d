/*
 * Sends encrypted service requests over a shared HttpClient and delivers each result to a callback
 * on the UI thread. Every Request call starts a thread that enqueues an async job in
 * ServicesQueue, which runs one job at a time and stays blocked until ReleaseService is called for
 * that job's context. A job checks connectivity, performs the HTTP verb and maps any failure to an
 * EResponseHandlerStatus, then invokes the callback unless the job was cancelled. The service
 * methods at the end build request bodies with every field encrypted and choose the relative URL;
 * downloads are left to subclasses through Download.
 */
using core.Enums.Services;
using core.Utils;
using Newtonsoft.Json;
using System;
using System.Linq;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace core.Services
{
    internal abstract class ServiceHandler : Interfaces.Server.IServiceHandler
    {
        /// <summary>
        /// Token and source belong to the most recent job, because each job replaces them when it
        /// starts, so CancelToken and AbortRequest act on that job.
        /// </summary>
        protected CancellationToken CancellationToken;
        protected CancellationTokenSource CancellationTokenSource;
        protected ServicesQueue ServiceQueue;
        protected HttpClient HttpClient;

        private AESCipher aesCipher;

        /// <summary>
        /// Signature of the callback for a finished call; RequestHandler passes its private Execute
        /// method as one.
        /// </summary>
        public delegate void ResultHandler<T, V>
          (ServiceResponseHandler<T, V> pServiceResponseHandler) where T : Request where V : Response;

        public ServiceHandler(HttpClient pHttpClient)
        {
            this.ServiceQueue = new ServicesQueue();
            this.aesCipher = new AESCipher();

            this.HttpClient = pHttpClient;
            // Clears any inherited Accept headers so that JSON is the only accepted type.
            this.HttpClient.DefaultRequestHeaders.Accept.Clear();
            this.HttpClient.DefaultRequestHeaders.Accept.Add(new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue("application/json"));
            // 100000 ms is a 100-second limit per call. Exceeding it surfaces as a
            // TaskCanceledException, which the request job maps to a network error.
            this.HttpClient.Timeout = TimeSpan.FromMilliseconds(100000.0);
            // Relative URLs passed to Request and Download are resolved against this base address.
            this.HttpClient.BaseAddress = new Uri(Config.GetServiceUrl());
        }

        public void CancelToken()
        {
            // Cancels the latest job's token without the background check that AbortRequest makes.
            this.CancellationTokenSource.Cancel();
        }

        /// <summary>
        /// Returns at once: the work runs on a new thread and then in the queue. pBackground marks
        /// the queue item so that AbortRequest refuses to cancel it.
        /// </summary>
        public void Request<T, V>(ServiceContext pContext, string pUrl,
          EHttpMethod pHttpMethod, T pRequest, string pKey, ResultHandler<T, V> pCallback, bool pBackground = false)
          where T : Request where V : Response
        {
            new System.Threading.Thread(() =>
            {
                this.Enqueue(pContext, async () =>
                {
                    // The handler starts with status SERVICE_SUCCESS and a null response. The
                    // catch blocks below lower the status, while a completed call stores the
                    // parsed response.
                    ServiceResponseHandler<T, V> serviceResponseHandler = new ServiceResponseHandler<T, V>(null, pRequest);

                    // A fresh source per job, so a token cancelled for an earlier job is not
                    // reused here.
                    this.CancellationTokenSource = new CancellationTokenSource();
                    this.CancellationToken = CancellationTokenSource.Token;

                    V lResponse = null;

                    try
                    {
                        // Being offline is reported through the WebException branch, which gives
                        // NETWORK_CONNECTION_ERROR without touching the network.
                        if (!PCL.tools.HasNetworkConnectivity())
                            throw new System.Net.WebException("No internet connection");

                        // Put and Delete send no request body. Each "as V" cast yields null if the
                        // parsed object is not a V.
                        switch (pHttpMethod)
                        {
                            case EHttpMethod.Get:
                                lResponse = await GetAsync<T, V>(pUrl, pRequest, pKey, CancellationToken) as V;
                                break;
                            case EHttpMethod.Put:
                                lResponse = await PutAsync<T, V>(pUrl, pKey, CancellationToken) as V;
                                break;
                            case EHttpMethod.Post:
                                lResponse = await PostAsync<T, V>(pUrl, pRequest, pKey, CancellationToken) as V;
                                break;
                            case EHttpMethod.Delete:
                                lResponse = await DeleteAsync<T, V>(pUrl, pKey, CancellationToken) as V;
                                break;
                        }

                        serviceResponseHandler.SetResponse(lResponse);

                    }

                    // Http exceptions
                    catch (System.Net.WebException webEx)
                    {
                        PCL.logger.Error(this, "WebException  (" + webEx.Message + ") during service request");

                        serviceResponseHandler.SetStatus(EResponseHandlerStatus.NETWORK_CONNECTION_ERROR);
                    }
                    catch (System.Threading.Tasks.TaskCanceledException taskEx)
                    {
                        PCL.logger.Error(this, "TaskCanceledException (" + taskEx.Message + ") during service request");

                        // HttpClient raises TaskCanceledException both on explicit cancellation
                        // and on its timeout. Only this job's token, when actually cancelled,
                        // counts as cancellation; anything else, such as the 100-second timeout,
                        // is treated as a network error.
                        if (taskEx.CancellationToken == CancellationToken && taskEx.CancellationToken.IsCancellationRequested)
                        {
                            serviceResponseHandler.SetStatus(EResponseHandlerStatus.SERVICE_CANCELATION_ERROR);
                        }
                        else
                        {
                            serviceResponseHandler.SetStatus(EResponseHandlerStatus.NETWORK_CONNECTION_ERROR);
                        }
                    }
                    catch (HttpRequestException hEx)
                    {
                        PCL.logger.Error(this, "HttpRequestException (" + hEx.Message + ") during service request");
                        
                        // EnsureSuccessStatusCode puts the status code in its message, for example
                        // "...: 401 (Unauthorized).", so the code is found by substring. 401 is
                        // tested first, so a message containing both 401 and 500 maps to
                        // SERVER_401_ERROR.
                        if (hEx.Message.Contains("401"))
                        {
                            serviceResponseHandler.SetStatus(EResponseHandlerStatus.SERVER_401_ERROR);
                        }
                        else if (hEx.Message.Contains("403"))
                        {
                            serviceResponseHandler.SetStatus(EResponseHandlerStatus.SERVER_403_ERROR);
                        }
                        else if (hEx.Message.Contains("500"))
                        {
                            serviceResponseHandler.SetStatus(EResponseHandlerStatus.SERVER_500_ERROR);
                        }
                        else
                        {
                            serviceResponseHandler.SetStatus(EResponseHandlerStatus.SERVER_UNKNOWN_ERROR);
                        }
                    }
                    catch (Exception ex)
                    {
                        // Any other failure, including a deserialization error, ends as
                        // SERVICE_UNKNOWN_ERROR.
                        PCL.logger.Error(this, "Exception (" + ex.Message + ") during service request");

                        serviceResponseHandler.SetStatus(EResponseHandlerStatus.SERVICE_UNKNOWN_ERROR);
                    }

                    try
                    {
                        PCL.logger.Info(this, "Invoking Service callback with ResponseHandler (" + lResponse + ")");
                        
                        // A cancelled job never calls back, so its caller receives no result at
                        // all. Every other outcome, success or error, is run on the UI thread.
                        if (serviceResponseHandler.Status != EResponseHandlerStatus.SERVICE_CANCELATION_ERROR && !CancellationToken.IsCancellationRequested)
                        {
                            PCL.tools.RunOnUIThread(() =>
                            {
                                pCallback(serviceResponseHandler);
                            });
                        }
                    }
                    catch (Exception e)
                    {
                        PCL.logger.Error(this, "Exception during Service callback (" + e.Message + ") with stack (" + e.StackTrace + ")");

                        // If scheduling the callback throws, the callback is scheduled again with
                        // SERVICE_CALLBACK_ERROR so that the caller still receives a result.
                        serviceResponseHandler.SetStatus(EResponseHandlerStatus.SERVICE_CALLBACK_ERROR);

                        PCL.tools.RunOnUIThread(() =>
                        {
                            pCallback(serviceResponseHandler);
                        });
                    }

                }, pBackground);
            }).Start();
        }

        private async Task<Response> GetAsync<T, V>(string pUrl, T pRequest, string pKey, CancellationToken pCancellationToken) where T : Request where V : Response
        {
            // The encoded GET parameters are appended to the relative URL. ResponseHeadersRead
            // lets the await finish once the headers arrive, and the body is read next.
            using (HttpResponseMessage response = await this.HttpClient.GetAsync(pUrl + pRequest.GetEncodedGetParameters(), HttpCompletionOption.ResponseHeadersRead, pCancellationToken))
            {
                string strcontent = await response.Content.ReadAsStringAsync();

                // On a non-success code this throws and the body just read is discarded; the job
                // maps the resulting HttpRequestException to a status.
                response.EnsureSuccessStatusCode();

                // Parsing takes the service-specific response key, whereas Put and Delete
                // deserialize without one.
                return strcontent.ParseJsonToResponse<V>(pKey);
            }
        }

        private async Task<Response> PostAsync<T, V>(string pUrl, T pRequest, string pKey, CancellationToken pCancellationToken) where T : Request where V : Response
        {
            // The request object is sent as its encoded POST content.
            using (HttpResponseMessage response = await this.HttpClient.PostAsync(pUrl, pRequest.GetEncodedPostParameters(), pCancellationToken))
            {
                string strcontent = await response.Content.ReadAsStringAsync();

                response.EnsureSuccessStatusCode();

                return strcontent.ParseJsonToResponse<V>(pKey);
            }
        }

        private async Task<Response> PutAsync<T, V>(string pUrl, string pKey, CancellationToken pCancellationToken) where T : Request where V : Response
        {
            using (HttpResponseMessage response = await this.HttpClient.PutAsync(pUrl, null, pCancellationToken))
            {
                string strcontent = await response.Content.ReadAsStringAsync();

                response.EnsureSuccessStatusCode();

                // Deserialized directly with JsonConvert; pKey plays no part on this path.
                return JsonConvert.DeserializeObject<V>(strcontent);
            }
        }

        private async Task<Response> DeleteAsync<T, V>(string pUrl, string pKey, CancellationToken pCancellationToken) where T : Request where V : Response
        {
            // Follows the same flow as PutAsync, using DELETE with no request body.
            using (HttpResponseMessage response = await this.HttpClient.DeleteAsync(pUrl, pCancellationToken))
            {
                string strcontent = await response.Content.ReadAsStringAsync();

                response.EnsureSuccessStatusCode();

                return JsonConvert.DeserializeObject<V>(strcontent);
            }
        }

        public virtual bool AbortRequest()
        {
            // While the current queue item is a background one, this cancels nothing and returns
            // false. Otherwise it cancels the latest job, if any, and returns true.
            if (this.ServiceQueue.IsExecutingBackgroundService())
                return false;

            this.CancellationTokenSource?.Cancel();

            return true;
        }

        public void Enqueue(ServiceContext context, Action service, bool background)
        {
            // Wraps the job with its context and background flag. The job may start at once on
            // this thread if the queue is idle.
            this.ServiceQueue.EnqueueService(new ServiceItem(context, service, background));
        }

        public void ReleaseService(ServiceContext context)
        {
            // Frees the queue for the next job when the context matches the running item, or
            // unconditionally for a default context, as ServicesQueue decides.
            this.ServiceQueue.ReleaseService(context);
        }

        /// <summary>
        /// Implemented by subclasses; GetAppUpdate goes through it with a progress callback that
        /// takes a double.
        /// </summary>
        public abstract void Download<T, V>(ServiceContext pContext, string pUrl, T pRequest, string pKey, ResultHandler<T, V> pCallback, Action<double> pOnDownloadProgressChangedCallback)
            where T : Request where V : Response;

        #region SERVICES

        public void GetAppSession(ServiceContext pContext, ResultHandler<GetAppSessionRequest, GetAppSessionResponse> pResultCallback)
        {
            // Every field is encrypted with the same key string, and the timestamp is the value
            // stored under LAST_UPDATE_KEY.
            GetAppSessionRequest lGetAppSessionRequest = new GetAppSessionRequest()
            {
                DeviceName = aesCipher.Encrypt(PCL.device.GetId(), "SESSION_PRIVATE_KEY_PLACEHOLDER"),
                DeviceModel = aesCipher.Encrypt(PCL.device.GetModel(), "SESSION_PRIVATE_KEY_PLACEHOLDER"),
                DeviceLanguage = aesCipher.Encrypt(PCL.device.GetLanguage(), "SESSION_PRIVATE_KEY_PLACEHOLDER"),
                DevicePlatform = aesCipher.Encrypt(PCL.device.GetPlatform(), "SESSION_PRIVATE_KEY_PLACEHOLDER"),
                DevicePlatformVersion = aesCipher.Encrypt(PCL.device.GetPlatformVersion(), "SESSION_PRIVATE_KEY_PLACEHOLDER"),
                Password = aesCipher.Encrypt("SESSION_PASSWORD_PLACEHOLDER", "SESSION_PRIVATE_KEY_PLACEHOLDER"),
                Timestamp = aesCipher.Encrypt(PCL.storage.GetStringValue("LAST_UPDATE_KEY"), "SESSION_PRIVATE_KEY_PLACEHOLDER")
            };

            // The path is prefixed with the lower-cased current language, so a language of FR
            // gives "fr/services/v4/app/session/". The job is not marked as background.
            this.Request(pContext, (PCL.localization.EvaluateCurrentLanguage()).ToLower() + "/services/v4/app/session/", EHttpMethod.Get, lGetAppSessionRequest, "SESSION_RESPONSE_KEY_PLACEHOLDER", pResultCallback);
        }

        public void GetAppUpdate(ServiceContext pContext, ResultHandler<GetAppUpdateRequest, GetAppUpdateResponse> pResultCallback, Action<double> pOnProgressChangedCallback)
        {
            // Carries the same fields as the session request, encrypted with the update key
            // string.
            GetAppUpdateRequest lGetAppUpdateRequest = new GetAppUpdateRequest()
            {
                DeviceName = aesCipher.Encrypt(PCL.device.GetId(), "UPDATE_PRIVATE_KEY_PLACEHOLDER"),
                DeviceModel = aesCipher.Encrypt(PCL.device.GetModel(), "UPDATE_PRIVATE_KEY_PLACEHOLDER"),
                DeviceLanguage = aesCipher.Encrypt(PCL.device.GetLanguage(), "UPDATE_PRIVATE_KEY_PLACEHOLDER"),
                DevicePlatform = aesCipher.Encrypt(PCL.device.GetPlatform(), "UPDATE_PRIVATE_KEY_PLACEHOLDER"),
                DevicePlatformVersion = aesCipher.Encrypt(PCL.device.GetPlatformVersion(), "UPDATE_PRIVATE_KEY_PLACEHOLDER"),
                Password = aesCipher.Encrypt("UPDATE_PASSWORD_PLACEHOLDER", "UPDATE_PRIVATE_KEY_PLACEHOLDER"),
                Timestamp = aesCipher.Encrypt(PCL.storage.GetStringValue("LAST_UPDATE_KEY"), "UPDATE_PRIVATE_KEY_PLACEHOLDER")
            };
            // Sent through Download rather than Request, so transfer and progress reporting depend
            // on the subclass. The path is language-prefixed like the session call.
            this.Download(pContext, (PCL.localization.EvaluateCurrentLanguage()).ToLower() + "/services/v4/app/update/", lGetAppUpdateRequest, "UPDATE_RESPONSE_KEY_PLACEHOLDER", pResultCallback, pOnProgressChangedCallback);
        }

        public void PostScan(ServiceContext pContext, decimal? pLatitude, decimal? pLongitude, int pLorbevikId, ResultHandler<PostScanRequest, PostScanResponse> pResultCallback)
        {
            // The coordinates and the id are turned into strings and encrypted alongside the
            // common fields with the scan key string.
            PostScanRequest lPostScanRequest = new PostScanRequest()
            {
                DeviceName = aesCipher.Encrypt(PCL.device.GetId(), "SCAN_PRIVATE_KEY_PLACEHOLDER"),
                DeviceModel = aesCipher.Encrypt(PCL.device.GetModel(), "SCAN_PRIVATE_KEY_PLACEHOLDER"),
                DeviceLanguage = aesCipher.Encrypt(PCL.device.GetLanguage(), "SCAN_PRIVATE_KEY_PLACEHOLDER"),
                DevicePlatform = aesCipher.Encrypt(PCL.device.GetPlatform(), "SCAN_PRIVATE_KEY_PLACEHOLDER"),
                DevicePlatformVersion = aesCipher.Encrypt(PCL.device.GetPlatformVersion(), "SCAN_PRIVATE_KEY_PLACEHOLDER"),
                Password = aesCipher.Encrypt("SCAN_PASSWORD_PLACEHOLDER", "SCAN_PRIVATE_KEY_PLACEHOLDER"),
                Timestamp = aesCipher.Encrypt(PCL.storage.GetStringValue("LAST_UPDATE_KEY"), "SCAN_PRIVATE_KEY_PLACEHOLDER"),
                Latitude = aesCipher.Encrypt(pLatitude.ToString(), "SCAN_PRIVATE_KEY_PLACEHOLDER"),
                Longitude = aesCipher.Encrypt(pLongitude.ToString(), "SCAN_PRIVATE_KEY_PLACEHOLDER"),
                LorbevikId = aesCipher.Encrypt(pLorbevikId.ToString(), "SCAN_PRIVATE_KEY_PLACEHOLDER")
            };
            // Posted to a fixed path with no language prefix, unlike the session and update calls.
            this.Request(pContext, "services/v1/scan/", EHttpMethod.Post, lPostScanRequest, "SCAN_RESPONSE_KEY_PLACEHOLDER", pResultCallback);
        }
        #endregion SERVICES
    }
}
