/*
 * Carries a request, its response and an outcome status from ServiceHandler to the result
 * callback. The status starts as SERVICE_SUCCESS and is lowered when a call fails.
 */
using core.Enums.Services;

namespace core.Services
{
    internal class ServiceResponseHandler
    {
        public EResponseHandlerStatus Status { get; private set; }
        protected Response Response { get; private set; }
        protected Request Request { get; private set; }

        public ServiceResponseHandler(Response pResponse = null, Request pRequest = null)
        {
            this.Response = pResponse;
            this.Request = pRequest;
            this.Status = EResponseHandlerStatus.SERVICE_SUCCESS;
        }

        public void SetResponse(Response pResponse)
        {
            this.Response = pResponse;
        }

        public void SetStatus(EResponseHandlerStatus pResponseHandlerStatus)
        {
            this.Status = pResponseHandlerStatus;
        }

        public bool IsResponseValid()
        {
            return !this.HasErrors();
        }

        /// <summary>
        /// Looks only at Status, so a response whose Error flag is set still counts as having no
        /// errors here.
        /// </summary>
        public bool HasErrors()
        {
            return this.Status != EResponseHandlerStatus.SERVICE_SUCCESS;
        }

        /// <summary>
        /// True only for the cancellation status.
        /// </summary>
        public bool IsAborted()
        {
            return this.Status == EResponseHandlerStatus.SERVICE_CANCELATION_ERROR;
        }
    }
}
