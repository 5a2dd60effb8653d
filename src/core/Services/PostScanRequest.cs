/*
 * Scan request that adds an id and a coordinate pair to the common device fields, each sent as an
 * encrypted string.
 */
using Newtonsoft.Json;

namespace core.Services
{
    internal class PostScanRequest : Request
    {
        [JsonProperty(PropertyName = "RI")]
        public string LorbevikId { get; set; }
        [JsonProperty(PropertyName = "LT")]
        public string Latitude { get; set; }
        [JsonProperty(PropertyName = "LG")]
        public string Longitude { get; set; }
    }
}
