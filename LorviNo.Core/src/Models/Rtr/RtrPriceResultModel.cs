/*
 * Result payload that adds a single float price, serialized as rtrPrice.
 */
using JsonPropertyAttribute = Newtonsoft.Json.JsonPropertyAttribute;

namespace LorviNo.Core.Models.Rtr
{
    public class RtrPriceResultModel : BaseRTRResultModel
    {
        [JsonProperty(PropertyName = "rtrPrice")]
        public float Price { get; set; }
    }
}
