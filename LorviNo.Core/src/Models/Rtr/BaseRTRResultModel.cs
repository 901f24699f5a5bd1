/*
 * Base result payload whose JSON names are set explicitly per property.
 */
using JsonPropertyAttribute = Newtonsoft.Json.JsonPropertyAttribute;
using LorviNo.Core.Models.Tasks.Command;

namespace LorviNo.Core.Models.Rtr
{
    public class BaseRTRResultModel
    {
        [JsonProperty(PropertyName = "rtrPicture")]
        public string Picture { get; set; }

        [JsonProperty(PropertyName = "isCta")]
        public bool IsCta { get; set; }

        [JsonProperty(PropertyName = "isManual")]
        public bool IsManual { get; set; }

        /// <summary>
        /// JsonIgnore keeps the File object out of the serialized payload, so it is held only in
        /// memory.
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        public File ImageFile { get; set; }
    }
}
