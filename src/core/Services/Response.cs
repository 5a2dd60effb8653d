/*
 * Common reply fields that every service response deserializes: an error flag, a message and an
 * integer timestamp.
 */
using Newtonsoft.Json;
using System;

namespace core.Services
{
    internal class Response
    {
        [JsonProperty(PropertyName = "E")]
        public Boolean Error { get; set; }
        [JsonProperty(PropertyName = "M")]
        public String Message { get; set; }
        [JsonProperty(PropertyName = "T")]
        public int Timestamp { get; set; }
    }
}
