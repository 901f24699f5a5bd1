/*
 * Base converter that reads a JSON object, lets the subclass choose the instance to build from
 * that object and the requested type, then fills its members. CanWrite is false, so the converter
 * is used only for reading.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace LorviNo.Core.Helpers
{
    public abstract class JsonCreationConverter<T> : JsonConverter
    {
        protected abstract T Create(Type objectType, JObject jObject);

        public override bool CanConvert(Type objectType)
        {
            return typeof(T).IsAssignableFrom(objectType);
        }

        public override bool CanWrite => false;

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            var jObject = JObject.Load(reader);

            var target = Create(objectType, jObject);

            // The object is already fully loaded into jObject, so a fresh reader over it is needed
            // for Populate; the original reader has been consumed.
            serializer.Populate(jObject.CreateReader(), target);
            
            return target;
        }
    }
}
