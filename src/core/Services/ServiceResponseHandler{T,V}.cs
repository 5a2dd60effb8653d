/*
 * Recasts the base handler's stored request and response as the specific types T and V.
 */
using core.Models;
using Newtonsoft.Json;
using Xamarin.Essentials;

namespace core.Services
{
    internal class ServiceResponseHandler<T, V> : ServiceResponseHandler where T : Request where V : Response
    {
        /// <summary>
        /// Null when the stored value is null or not a T; the same holds for Response and V.
        /// </summary>
        public T Request => base.Request as T;
        public V Response => base.Response as V;

        /// <summary>
        /// Both arguments pass unchanged to the base, with the response first.
        /// </summary>
        public ServiceResponseHandler(Response pResponse = null, Request pRequest = null) : base(pResponse, pRequest)
        {
        }
    }
}
