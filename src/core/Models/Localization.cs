/*
 * Data shape for one localized text entry, read from JSON under short property names: a key, its
 * text in four languages and an update time. GetAppSessionResponse carries a list of these
 * entries.
 */
using Newtonsoft.Json;
using System;

namespace core.Models
{
    class Localization
    {
        [JsonProperty(PropertyName = "KE")]
        public string Key { get; set; }
        [JsonProperty(PropertyName = "FR")]
        public string Fr { get; set; }
        [JsonProperty(PropertyName = "DE")]
        public string De { get; set; }
        [JsonProperty(PropertyName = "EN")]
        public string En { get; set; }
        [JsonProperty(PropertyName = "Es")]
        public string Es { get; set; }
        [JsonProperty(PropertyName = "UA")]
        public DateTime UpdatedAt { get; set; }
    }
}
