/*
 * Downloads a file over HTTP into app storage as update.zip and reports percentage progress on the
 * UI thread. Download starts a new thread that enqueues an async job. The job checks connectivity,
 * streams the body through DownloadAsync, maps each failure to a response status, and hands the
 * result to the callback on the UI thread unless it was cancelled. The cancellation source lives
 * in inherited members that each download replaces. The response passed on is a fresh empty
 * instance, and the data itself is the file.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using core.Enums.Services;
using static core.PCL;
using core.Services;
using core.Utils;
using Newtonsoft.Json;
using System.Net.Http.Headers;
using Java.Util;
using System.Diagnostics;

namespace lorbevik.Droid.Services
{
    internal class ServiceHandler : core.Services.ServiceHandler
    {
        public ServiceHandler(HttpClient pHttpClient) : base(pHttpClient)
        {
        }
        
        public override void Download<T, V>(ServiceContext pContext, string pUrl, T pRequest, string pKey, ResultHandler<T, V> pCallback, Action<double> pOnDownloadProgressChangedCallback)
        {
            Thread serviceThread = new Thread(new ThreadStart(() => Enqueue(pContext, async () =>
            {
                var serviceResponseHandler = new ServiceResponseHandler<T, V>(null, pRequest);

                // Each download replaces the inherited token source, and the later cancellation
                // checks read these shared members.
                CancellationTokenSource = new CancellationTokenSource();
                CancellationToken = CancellationTokenSource.Token;
                V response = default(V);

                try
                {
                    // Being offline is reported up front as a WebException, which maps to a
                    // network connection error below.
                    if (!tools.HasNetworkConnectivity())
                    {
                        throw new WebException("No internet connection");
                    }

                    response = await DownloadAsync<T, V>(pUrl, pRequest, pKey, pOnDownloadProgressChangedCallback, CancellationToken);

                    serviceResponseHandler.SetResponse(response);
                }
                catch (WebException e)
                {
                    logger.Error(this, "WebException  (" + e.Message + ") during service request");
                    serviceResponseHandler.SetStatus(EResponseHandlerStatus.NETWORK_CONNECTION_ERROR);
                }
                catch (TaskCanceledException e)
                {
                    logger.Error(this, "TaskCanceledException (" + e.Message + ") during service request");
                    // This counts as cancellation only when this token was the one cancelled;
                    // other cancellations, such as an HttpClient timeout, become network errors.
                    if (e.CancellationToken == CancellationToken && e.CancellationToken.IsCancellationRequested)
                        serviceResponseHandler.SetStatus(EResponseHandlerStatus.SERVICE_CANCELATION_ERROR);
                    else
                        serviceResponseHandler.SetStatus(EResponseHandlerStatus.NETWORK_CONNECTION_ERROR);
                }
                catch (HttpRequestException e)
                {
                    logger.Error(this, "HttpRequestException (" + e.Message + ") during service request");
                    // Server errors are classified by the status code text in the exception
                    // message. For example, a 403 response from EnsureSuccessStatusCode gives
                    // SERVER_403_ERROR and a 404 gives SERVER_UNKNOWN_ERROR.
                    if (e.Message.Contains("401"))
                        serviceResponseHandler.SetStatus(EResponseHandlerStatus.SERVER_401_ERROR);
                    else if (e.Message.Contains("403"))
                        serviceResponseHandler.SetStatus(EResponseHandlerStatus.SERVER_403_ERROR);
                    else if (e.Message.Contains("500"))
                        serviceResponseHandler.SetStatus(EResponseHandlerStatus.SERVER_500_ERROR);
                    else
                        serviceResponseHandler.SetStatus(EResponseHandlerStatus.SERVER_UNKNOWN_ERROR);
                }
                catch (Exception e)
                {
                    logger.Error(this, "Exception (" + e.Message + ") during service request");
                    serviceResponseHandler.SetStatus(EResponseHandlerStatus.SERVICE_UNKNOWN_ERROR);
                }

                try
                {
                    logger.Info(this, "Invoking Service callback with ResponseHandler (" + response + ")");
                    // No callback is made when the job was cancelled, whether by status or by the
                    // shared token.
                    if (serviceResponseHandler.Status != EResponseHandlerStatus.SERVICE_CANCELATION_ERROR && !CancellationToken.IsCancellationRequested)
                        tools.RunOnUIThread(() =>
                        {
                            pCallback(serviceResponseHandler);
                        });
                }
                catch (Exception e)
                {
                    logger.Error(this, "Exception during Service callback (" + e.Message + ") with stack (" + e.StackTrace + ")");
                    // If delivery throws, the callback is queued again with a callback-error
                    // status.
                    serviceResponseHandler.SetStatus(EResponseHandlerStatus.SERVICE_CALLBACK_ERROR);

                    tools.RunOnUIThread(() =>
                    {
                        pCallback(serviceResponseHandler);
                    });
                }
            }, false)));

            serviceThread.Start();
        }

        private async Task<V> DownloadAsync<T, V>(string pUrl, T pRequest, string pKey, Action<double> pOnDownloadProgressChangedCallback, CancellationToken pCancellationToken) 
            where T : Request
            where V : Response 
        {
            // ResponseHeadersRead returns after the headers, so the body is streamed and progress
            // is reported as it arrives. A non-success status throws HttpRequestException here.
            using (HttpResponseMessage response = await HttpClient.GetAsync(pUrl + pRequest.GetEncodedGetParameters(), HttpCompletionOption.ResponseHeadersRead, pCancellationToken))
            {
                response.EnsureSuccessStatusCode();

                // This is null when the server sends no Content-Length; progress then stays 0 and
                // the completeness check below is skipped, because a comparison with null is
                // false.
                long? totalBytes = response.Content.Headers.ContentLength;
                using (Stream contentStream = await response.Content.ReadAsStreamAsync())
                {
                    long totalBytesRead = 0;
                    long readCount = 0;
                    byte[] buffer = new byte[8192];
                    bool isMoreToRead = true;
                    // FileMode.Create truncates any earlier update.zip, so each download
                    // overwrites the previous file.
                    using (FileStream fileStream = new FileStream(storage.GetFilenamePath("update.zip"), FileMode.Create, FileAccess.Write, FileShare.None, 8192, true))
                    {
                        // Reads in 8192-byte chunks until the stream ends or cancellation is
                        // requested on the shared token. For example, 24576 bytes take three full
                        // reads plus one empty read.
                        do
                        {
                            int bytesRead = await contentStream.ReadAsync(buffer, 0, buffer.Length);
                            // At the end of the stream the loop stops and a final progress report
                            // is sent.
                            if (bytesRead == 0)
                            {
                                isMoreToRead = false;
                                OnDownloadProgressChanged(pOnDownloadProgressChangedCallback, totalBytes, totalBytesRead);
                                continue;
                            }

                            await fileStream.WriteAsync(buffer, 0, bytesRead);

                            totalBytesRead += bytesRead;
                            readCount += 1;

                            OnDownloadProgressChanged(pOnDownloadProgressChangedCallback, totalBytes, totalBytesRead);
                        }
                        while (isMoreToRead && !CancellationToken.IsCancellationRequested);

                        var retValue = Activator.CreateInstance(typeof(V)) as V;

                        // Fewer bytes than Content-Length means reading stopped early. After a 2
                        // second wait the cause is reported as no connectivity or a user cancel
                        // (both WebException), or else as a generic server error.
                        if (retValue != null && totalBytesRead < totalBytes)
                        {
                            logger.Info(this, "DownloadAsync not finished");
                            await Task.Delay(2000);

                            if (!tools.HasNetworkConnectivity())
                                throw new WebException("No internet connection");

                            if (CancellationTokenSource.IsCancellationRequested)
                                throw new WebException("Canceled by user");

                            throw new Exception("Server error");
                        }

                        // Reaching here means the whole advertised length arrived, or no length
                        // was given.
                        return retValue;
                    }
                }
            }
        }

        private void OnDownloadProgressChanged(Action<double> pOnCallback, long? totalBytes, long totalBytesRead)
        {
            var progressPercentage = 0d;

            // The percentage is rounded to two decimals; for example, 8192 of 24576 bytes gives
            // 33.33.
            if (totalBytes.HasValue)
                progressPercentage = Math.Round((double)totalBytesRead / totalBytes.Value * 100, 2);

            logger.Info(this, $"DownloadAsync Progress ({progressPercentage}) - ({totalBytesRead}/{totalBytes})");
            // Sent to the UI thread so the callback can update views; a null callback is allowed.
            tools.RunOnUIThread(() =>
            {
                pOnCallback?.Invoke(progressPercentage);
            });
        }
    }
}
