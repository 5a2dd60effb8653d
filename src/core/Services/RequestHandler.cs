/*
 * Wraps one service call for a Controller behind fluent setters for an execute callback and for
 * success, business-error and technical-error callbacks. Execute(int) asks the controller to
 * prepare, then hands the execute callback the controller's ServiceContext and a private result
 * method. When the service reports back, that method lets the controller release the request and
 * routes the outcome to exactly one callback. No outcome callback runs once the controller is
 * destroyed.
 */
using core.Controllers;
using core.Enums.Services;
using core.Utils;
using System;

namespace core.Services
{
    class RequestHandler<U, V>
    where U : Request where V : Response
    {
        private Action<ServiceContext, ServiceHandler.ResultHandler<U, V>> onExecuteCallback = null;
        private Action<string> onTechnicalErrorCallback = null;
        private Action<U, V> onBusinessErrorCallback = null;
        private Action<U, V> onSuccessCallback = null;
        private Controller controller;
        /// <summary>
        /// -1 means Execute(int) has not run yet, and while it holds -1 the result path skips the
        /// release check.
        /// </summary>
        private int code = -1;

        public RequestHandler(Controller pController)
        {
            this.controller = pController;
        }

        public RequestHandler<U, V> OnExecute(Action<ServiceContext, ServiceHandler.ResultHandler<U, V>> pOnExecuteCallback)
        {
            PCL.logger.Info(this, "RequestHandler set OnExecute callback");

            this.onExecuteCallback = pOnExecuteCallback;

            return this;
        }

        public RequestHandler<U, V> OnSuccess(Action<U, V> pOnSuccessCallback)
        {
            PCL.logger.Info(this, "RequestHandler set OnSuccess callback");

            this.onSuccessCallback = pOnSuccessCallback;

            return this;
        }

        public RequestHandler<U, V> OnBusinessError(Action<U, V> pOnBusinessErrorCallback)
        {
            PCL.logger.Info(this, "RequestHandler set OnBusinessError callback");

            this.onBusinessErrorCallback = pOnBusinessErrorCallback;

            return this;
        }

        public RequestHandler<U, V> OnTechnicalError(Action<string> pOnTechnicalErrorCallback)
        {
            PCL.logger.Info(this, "RequestHandler set OnTechnicalError callback");

            this.onTechnicalErrorCallback = pOnTechnicalErrorCallback;

            return this;
        }

        private void Execute(ServiceResponseHandler<U, V> pResponseHandler)
        {
            // Release is attempted first. If the controller declines to release this result, the
            // service status string goes to the technical-error callback and no other callback
            // runs.
            if (this.code != -1 && !this.controller.ReleaseRequest(pResponseHandler))
            {
                if (!this.controller.Destroyed)
                {
                    PCL.logger.Info(this, "RequestHandler invoke Technical error callback");

                    this.onTechnicalErrorCallback?.Invoke(pResponseHandler.Status.GetValue());
                }

                return;
            }

            // A response whose Error flag is set counts as a business error only while the device
            // is online; offline, it is reported as a network error instead.
            if (pResponseHandler.Response != null && pResponseHandler.Response.Error)
            {
                if (!PCL.tools.HasNetworkConnectivity())
                {
                    PCL.logger.Info(this, "RequestHandler invoke Technical error callback");

                    if (!this.controller.Destroyed)
                        this.onTechnicalErrorCallback?.Invoke(EResponseHandlerStatus.NETWORK_CONNECTION_ERROR.GetValue());
                }
                else
                {
                    PCL.logger.Info(this, "RequestHandler invoke Business error callback");

                    if (!this.controller.Destroyed)
                        this.onBusinessErrorCallback?.Invoke(pResponseHandler.Request, pResponseHandler.Response);
                }
            }
            else
            {
                // Reached whenever the response is null or its Error flag is false.
                if (!this.controller.Destroyed)
                    this.onSuccessCallback?.Invoke(pResponseHandler.Request, pResponseHandler.Response);
            }
        }

        /// <summary>
        /// Returns false without calling anything when no execute callback is set or when the
        /// controller refuses to prepare. True only means the call was started, since the outcome
        /// arrives later through the private Execute.
        /// </summary>
        public bool Execute(int pCode)
        {
            if (this.onExecuteCallback == null)
                return false;

            this.code = pCode;
            if (!controller.PrepareRequest(this.code))
                return false;

            this.onExecuteCallback?.Invoke(this.controller.ServiceContext, this.Execute);

            return true;
        }
    }
}
