/*
 * Plain data classes that Newtonsoft.Json maps to and from snake_case JSON keys through their
 * JsonProperty attributes. A Measurement holds its timestamps and battery as strings, signal and
 * interval as integers, and a list of Param readings, each tagged with a channel, a type and a
 * numeric value.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace LorviNo.Core.Repositories.Contracts
{
    public class Metadata
    {
        [JsonProperty("connector")]
        public string Connector { get; set; }

        [JsonProperty("source")]
        public string Source { get; set; }
    }

    public class Param
    {
        [JsonProperty("channel")]
        public int Channel { get; set; }

        [JsonProperty("type")]
        public string Type { get; set; }

        [JsonProperty("value")]
        public double Value { get; set; }
    }

    public class Measurement
    {
        /// <summary>
        /// Timestamps stay strings, so deserialization does no date parsing and any consumer must
        /// parse them itself.
        /// </summary>
        [JsonProperty("measured_at")]
        public string MeasuredAt { get; set; }

        [JsonProperty("next_measurement_at")]
        public string NextMeasurementAt { get; set; }

        [JsonProperty("battery")]
        public string Battery { get; set; }

        [JsonProperty("params")]
        public System.Collections.Generic.IList<Param> Params { get; set; }

        [JsonProperty("signal")]
        public int Signal { get; set; }

        [JsonProperty("measurement_interval")]
        public int MeasurementInterval { get; set; }
    }
}
