/*
 * Fuel result that adds a map from PetrolPrice objects to float values, serialized under the
 * rtrPrices name.
 */
using System.Collections.Generic;
using Newtonsoft.Json;


namespace LorviNo.Core.Models.Rtr
{
    public class RtrFuelResultModel : BaseRTRResultModel
    {
        [JsonProperty(PropertyName = "rtrPrices")]
        public Dictionary<PetrolPrice, float> Prices { get; set; }
    }
}
