/*
 * Extends the shared Response type with a single url string read from JSON.
 */
using Newtonsoft.Json;
using LorviNo.Networking.Models.Responses;

namespace LorviNo.Networking.ApiInterfaces
{
    public class UrlResponse : Response
    {
        [JsonProperty("url")]
        public string Url { get; set; }
    }
}
