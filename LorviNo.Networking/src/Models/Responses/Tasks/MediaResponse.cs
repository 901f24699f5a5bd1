/*
 * Reads a media url from JSON. FileName and IsTimeoutError carry no JSON key attribute.
 */
using Newtonsoft.Json;

namespace LorviNo.Networking.Models.Responses.Tasks
{
    public class MediaResponse
    {
        public bool IsTimeoutError { set; get; }

        public string FileName { get; set; }

        [JsonProperty("url")]
        public string Url { get; set; }
    }
}
