/*
 * RTR command with overall fuel price limits, an editable-prices flag, the fuels at the location,
 * a price and an RTR type. FuelItem describes one fuel with optional limits of its own.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using LorviNo.Core.Data.Models;

namespace LorviNo.Networking.Models.Responses.Tasks.Command
{
    [ApiTaskCommandType(CommandType.RTR)]
    public class ApiTaskCommandRtr : ApiTaskCommand
    {
        public ApiTaskCommandRtr()
        {
            CommandType = CommandType.RTR;
        }

        [JsonProperty("minFuelPrice")]
        public double MinFuelPrice { get; set; }
        [JsonProperty("maxFuelPrice")]
        public double MaxFuelPrice { get; set; }
        /// <summary>
        /// IsRTREditable is bound to the JSON key "editablePrices".
        /// </summary>
        [JsonProperty("editablePrices")]
        public bool IsRTREditable { get; set; }
        [JsonProperty("locationFuels")]
        public List<FuelItem> LocationFuels { get; set; }
        [JsonProperty("price")]
        public float Price { get; set; }
        [JsonProperty("type")]
        public RTRType RtrType { get; set; }
    }

    public class FuelItem
    {
        [JsonProperty("fuelName")]
        public string FuelName { get; set; }
        [JsonProperty("fuelType")]
        public FuelType FuelType { get; set; }
        /// <summary>
        /// Nullable, so a fuel without its own limit stays null rather than 0.
        /// </summary>
        [JsonProperty("fuelPriceMin")]
        public double? FuelPriceMin { get; set; }
        [JsonProperty("fuelPriceMax")]
        public double? FuelPriceMax { get; set; }
        /// <summary>
        /// JsonIgnore keeps BackupName and BackupType out of JSON in both directions; they hold
        /// only what code assigns.
        /// </summary>
        [JsonIgnore]
        public string BackupName { get; set; }
        [JsonIgnore]
        public FuelType BackupType { get; set; }
    }
}
