/*
 * Shapes the JSON for a task's fuel-price record. A TaskFuelHistoryResponse holds the task's ids,
 * timing and text, a nested FuelLocationResponse for the place, and a list of
 * TaskFuelHistoryFuelItemResponse entries, each with a fuel and its price. Json.NET fills all
 * three classes by the names in their JsonProperty attributes.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace LorviNo.Networking.Models.Responses.Tasks.History
{
    public class TaskFuelHistoryResponse
    {
        [JsonProperty("id")]
        public long Id { get; set; }

        [JsonProperty("locationGroupId")]
        public long LocationGroupId { get; set; }

        [JsonProperty("location")]
        public FuelLocationResponse Location { get; set; }

        [JsonProperty("expirationDate")]
        public DateTimeOffset ExpirationDate { get; set; }

        /// <summary>
        /// Kept as raw text, whereas TaskModelLightResponse reads its taskTime into a TimeSpan.
        /// </summary>
        [JsonProperty("taskTime")]
        public string TaskTime { get; set; }

        [JsonProperty("description")]
        public string Description { get; set; }

        [JsonProperty("name")]
        public string Name { get; set; }

        /// <summary>
        /// This is null when the JSON omits the key or sends null, and an empty list when it sends
        /// an empty array.
        /// </summary>
        [JsonProperty("fuelItems")]
        public List<TaskFuelHistoryFuelItemResponse> FuelItems { get; set; }
    }

    public class FuelLocationResponse
    {
        [JsonProperty("borderColor")]
        public string BorderColor { get; set; }

        [JsonProperty("name")]
        public string Name { get; set; }

        /// <summary>
        /// An int here, while TaskFuelHistoryResponse holds its locationGroupId as a long.
        /// </summary>
        [JsonProperty("locationGroupId")]
        public int LocationGroupId { get; set; }

        [JsonProperty("id")]
        public int Id { get; set; }

        /// <summary>
        /// Because nulls are ignored, a JSON null leaves InternalId at 0 instead of failing to
        /// convert null into a non-nullable int.
        /// </summary>
        [JsonProperty("internalId", NullValueHandling = NullValueHandling.Ignore)]
        public int InternalId { get; set; }

        [JsonProperty("address")]
        public string Address { get; set; }

        /// <summary>
        /// Radius is long here, while LocationResponse reads coordinates and radius as decimal.
        /// </summary>
        [JsonProperty("lng")]
        public decimal Lng { get; set; }

        [JsonProperty("lat")]
        public decimal Lat { get; set; }

        [JsonProperty("radius")]
        public long Radius { get; set; }

        [JsonProperty("locationGroupName")]
        public string LocationGroupName { get; set; }

        [JsonProperty("isDisabledToDelete")]
        public bool IsDisabledToDelete { get; set; }

        [JsonProperty("isParsed")]
        public bool IsParsed { get; set; }

        [JsonProperty("hasParsedResults")]
        public bool HasParsedResults { get; set; }

        [JsonProperty("assignedAgents")]
        public List<long> AssignedAgents { get; set; }

        [JsonProperty("contactEmail")]
        public string ContactEmail { get; set; }

        [JsonProperty("avatarUrl")]
        public string AvatarUrl { get; set; }
    }

    public class TaskFuelHistoryFuelItemResponse
    {
        [JsonProperty("fuelType")]
        public string FuelType { get; set; }

        [JsonProperty("fuelName")]
        public string FuelName { get; set; }

        /// <summary>
        /// Read as a float, so each price carries single precision.
        /// </summary>
        [JsonProperty("fuelPrice")]
        public float FuelPrice { get; set; }
    }
}
