/*
 * Creation converter with T set to object, so CanConvert accepts every type; the instance it reads
 * into is whatever Create returns.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace LorviNo.Core.Helpers
{
    public class JsonToTaskCommandConverter : JsonCreationConverter<object>
    {
        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            
        }
        
        
        protected override object Create(Type objectType, JObject jObject)
        {
            return null;
        }
    }
}
