/*
 * Lets Json.NET read DateTimeOffset and nullable DateTimeOffset values from several token forms
 * and write them back as round-trip strings.
 */
using System;
using Newtonsoft.Json;

namespace LorviNo.Networking.Configuration.JsonConverters
{
    /// <summary>
    /// Reads dates into DateTimeOffset; DateTime.MinValue maps straight to DateTimeOffset.MinValue,
    /// as the local offset could push it out of range.
    /// </summary>
    public class DateTimeOffsetConverter : JsonConverter
    {
        public override bool CanConvert(Type objectType)
        {
            return objectType == typeof(DateTimeOffset) || objectType == typeof(DateTimeOffset?);
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            switch (reader.Value)
            {
                case null:
                    // A JSON null gives null for the nullable type, and DateTimeOffset.MinValue
                    // for the plain type, which cannot hold null.
                    return objectType == typeof(DateTimeOffset) ? DateTimeOffset.MinValue : (DateTimeOffset?) null;
                case DateTimeOffset offset:
                    return offset;
                case DateTime date:
                    // new DateTimeOffset applies the local offset to Local or Unspecified values.
                    // For DateTime.MinValue at a positive offset, the UTC time would fall below
                    // the minimum and throw, so MinValue maps straight across.
                    return date == DateTime.MinValue ? DateTimeOffset.MinValue : new DateTimeOffset(date);
                default:
                    // Any other token, such as a string the reader left unparsed, is parsed with
                    // the invariant culture. An unparsable string throws FormatException.
                    return DateTimeOffset.Parse(reader.Value.ToString(), System.Globalization.CultureInfo.InvariantCulture);
            }
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            // The "o" format keeps the offset and the fractions of seconds, so ReadJson reads back
            // the same instant.
            writer.WriteValue(((DateTimeOffset) value).ToString("o"));
        }
    }
}
