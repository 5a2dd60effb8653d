/*
 * Base body for every service request: device identity, language, platform, a password and a
 * timestamp, all strings, serialized under short JSON keys. ServiceHandler fills each field with
 * an AES-encrypted value before sending.
 */
using Newtonsoft.Json;

namespace core.Services
{
    internal class Request
    {
        [JsonProperty(PropertyName = "DN")]
        public string DeviceName { get; set; }
        [JsonProperty(PropertyName = "DM")]
        public string DeviceModel { get; set; }
        [JsonProperty(PropertyName = "DL")]
        public string DeviceLanguage { get; set; }
        [JsonProperty(PropertyName = "DP")]
        public string DevicePlatform { get; set; }
        [JsonProperty(PropertyName = "DPV")]
        public string DevicePlatformVersion { get; set; }
        [JsonProperty(PropertyName = "P")]
        public string Password { get; set; }
        [JsonProperty(PropertyName = "T")]
        public string Timestamp { get; set; }
    }
}
