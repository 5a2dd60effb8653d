/*
 * Session reply that adds an update count, an update-available flag and the localization entries
 * to the common Error, Message and Timestamp fields.
 */
using core.Models;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace core.Services
{
    class GetAppSessionResponse : Response
    {
        [JsonProperty(PropertyName = "UT")]
        public int UpdateTotal { get; set; }
        [JsonProperty(PropertyName = "UA")]
        public Boolean UpdateAvailable { get; set; }
        [JsonProperty(PropertyName = "L")]
        public List<Localization> Localizations { get; set; }
    }
}
