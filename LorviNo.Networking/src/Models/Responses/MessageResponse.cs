/*
 * Reads the single message text from the message key of a JSON body.
 */
using Newtonsoft.Json;

namespace LorviNo.Networking.Models.Responses
{
    public class MessageResponse
    {
        [JsonProperty("message")]
        public string Message { get; set; }
    }
}
