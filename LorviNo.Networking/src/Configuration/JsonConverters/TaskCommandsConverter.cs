/*
 * Json.NET converter that builds a TaskCommandResponse from a task command object. Header fields
 * are read by name, then the data object is deserialized into the concrete ApiTaskCommand type
 * that TaskApiType returns for the command type. For ForEachForm commands, each form field's
 * details string holds embedded JSON, and it is replaced in place by the parsed FormGroupDetail
 * list first, so the typed conversion sees an array. Writing serializes the value as it is.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using LorviNo.Core.Data.Models;
using LorviNo.Networking.Models.Responses.Tasks;
using LorviNo.Networking.Models.Responses.Tasks.Command;

namespace LorviNo.Networking.Configuration.JsonConverters
{
    public class TaskCommandsConverter : JsonConverter
    {
        public TaskCommandsConverter()
        {
            // Runs on every construction of the converter, before any ReadJson call uses
            // TaskApiType.GetType.
            TaskApiType.Initialize();
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            JToken t = JToken.FromObject(value);
            t.WriteTo(writer);
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            // Loads the whole object at once, so fields can be read by key in any order.
            JObject jsonObject = JObject.Load(reader);
            // Only operatorRejectComment is read through ?., so it alone tolerates an absent key.
            // A lastEditDate equal to DateTime.MinValue maps straight to DateTimeOffset.MinValue,
            // because the implicit conversion applies the local offset and fails east of UTC,
            // where MinValue would fall before the earliest UTC time.
            var taskCommandResponse = new TaskCommandResponse
            {
                CommandId = jsonObject["commandId"].Value<int>(),
                TaskId = jsonObject["taskId"].Value<int>(),
                CommandGroupId = jsonObject["commandGroupId"].Value<int?>(),
                NextCommandRelation = GetList<Networking.ApiInterfaces.NextCommandRelation>(jsonObject, "nextCommandRelation"),
                ExamplesPhotos = GetList<string>(jsonObject, "examplesPhotos"),
                OperatorRejectComment = jsonObject["operatorRejectComment"]?.Value<string>(),
                HasAdditionalComment = jsonObject["hasAdditionalComment"].Value<bool>(),
                Answer = jsonObject["answer"].Value<string>(),
                DuplicateCommandId = jsonObject["duplicateCommandId"].Value<int?>(),
                IsRequired = jsonObject["isRequired"].Value<bool>(),
                IsUploaded = jsonObject["isUploaded"].Value<bool>(),
                CommandType = (CommandType)jsonObject["type"].Value<int>(),
                CanBeForbidden = jsonObject["canBeForbidden"].Value<bool>(),
                ForbiddenLabel = jsonObject["forbiddenLabel"].Value<string>(),
                GroupName = jsonObject["commandGroupName"].Value<string>(),
                LastEditDate = jsonObject["lastEditDate"].Value<DateTime>() == DateTime.MinValue
                    ? DateTimeOffset.MinValue
                    : jsonObject["lastEditDate"].Value<DateTime>(),
            };

            // Assigned only when the key exists and is not null; otherwise IsCommandToCorrect
            // keeps its default.
            if(jsonObject.ContainsKey("isCommandToCorrect") && jsonObject["isCommandToCorrect"].Type != JTokenType.Null)
            {
                taskCommandResponse.IsCommandToCorrect = jsonObject["isCommandToCorrect"].Value<bool>();
            }

            if(taskCommandResponse.CommandType == CommandType.ForEachForm)
            {
                JArray formFields = jsonObject["data"]?.SelectToken("formFields") as JArray;
                // If data or formFields is absent, formFields is null and the loop throws.
                foreach(JToken field in formFields!)
                {
                    JToken rawDetails = field["details"];

                    // The embedded string is parsed as it arrives.
                    JToken description = JToken.FromObject(JsonConvert.DeserializeObject<List<FormGroupDetail>>(rawDetails.Value<string>()));
                    // Replace swaps the token inside jsonObject itself, so the data converted
                    // below already holds the list.
                    rawDetails.Replace(description);
                }
            }

            // ToObject uses the caller's serializer, so its settings and converters apply. The as
            // cast yields null when the result is not an ApiTaskCommand.
            ApiTaskCommand data =
                jsonObject["data"].ToObject(TaskApiType.GetType(taskCommandResponse.CommandType), serializer) as ApiTaskCommand;
            // Initialized is called only on a non-null result.
            data?.Initialized();

            taskCommandResponse.Data = data;
            taskCommandResponse.CommandType = taskCommandResponse.CommandType;
            return taskCommandResponse;
        }

        private List<TEntity> GetList<TEntity>(JObject jsonObject, string name)
        {
            // Returns a new empty list, never null, when the key is missing, is not an array or is
            // an empty array. This ToObject call uses a default serializer, not the caller's.
            if(jsonObject.TryGetValue(name, out JToken token) && token is JArray array && array.HasValues)
            {
                return array.ToObject<List<TEntity>>();
            }

            return new List<TEntity>();
        }

        public override bool CanConvert(Type objectType)
        {
            // Matches TaskCommandResponse exactly; derived types are not converted.
            return objectType == typeof(TaskCommandResponse);
        }
    }
}
