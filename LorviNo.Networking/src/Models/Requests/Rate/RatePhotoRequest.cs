using Newtonsoft.Json;

namespace LorviNo.Networking.Models.Requests.Rate
{
    /// <summary>
    /// Accepts or rejects one photo answer; WillUploadImage says a drawn-over copy follows.
    /// </summary>
    public class RatePhotoRequest
    {
        [JsonProperty("answerId")]
        public long AnswerID { get; set; }

        [JsonProperty("isAccepted")]
        public bool IsAccepted { get; set; }

        [JsonProperty("comment")]
        public string Comment { get; set; }

        [JsonProperty("willUploadImage")]
        public bool WillUploadImage { get; set; }
    }
}
