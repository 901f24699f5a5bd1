/*
 * Json.NET data object for a sensor reading. Each property maps to a lowercase JSON key through
 * JsonProperty, so C# property names can change without changing the wire format.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

// ReSharper disable InconsistentNaming


namespace LorviNo.Core.Repositories.Contracts
{
    public class SensorModel
    {
        [JsonProperty("metadata")]
        public Metadata Metadata { get; set; }

        [JsonProperty("streamId")]
        public string StreamId { get; set; }

        [JsonProperty("created")]
        public DateTime Created { get; set; }

        /// <summary>
        /// Extra and Location are typed as object, so their contents arrive as whatever Json.NET
        /// builds for untyped values.
        /// </summary>
        [JsonProperty("extra")]
        public object Extra { get; set; }

        [JsonProperty("location")]
        public object Location { get; set; }

        [JsonProperty("model")]
        public string Model { get; set; }

        [JsonProperty("id")]
        public string Id { get; set; }

        [JsonProperty("value")]
        public IList<Measurement> Value { get; set; }

        [JsonProperty("timestamp")]
        public DateTime Timestamp { get; set; }

        [JsonProperty("tags")]
        public IList<string> Tags { get; set; }
    }
}
