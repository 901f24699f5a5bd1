using System;
using System.Collections.Concurrent;
using System.Threading;
using LorviNo.Core.Models.Tasks;
using Newtonsoft.Json;

namespace LorviNo.Core.Helpers
{
    /// <summary>
    /// Writes a step's reference to its task as a key, and reads the key back as the same
    /// reference, so a step copied through JSON in this process keeps the task of its original.
    /// Each key is read once; an unknown key reads as no task.
    /// </summary>
    public class TaskReferenceJsonConverter : JsonConverter<WeakReference<TaskModelLight>>
    {
        private static readonly ConcurrentDictionary<long, WeakReference<TaskModelLight>> References =
            new ConcurrentDictionary<long, WeakReference<TaskModelLight>>();

        private static long _lastKey;

        public override void WriteJson(JsonWriter writer, WeakReference<TaskModelLight> value, JsonSerializer serializer)
        {
            var key = Interlocked.Increment(ref _lastKey);
            References[key] = value;
            writer.WriteValue(key);
        }

        public override WeakReference<TaskModelLight> ReadJson(JsonReader reader, Type objectType,
            WeakReference<TaskModelLight> existingValue, bool hasExistingValue, JsonSerializer serializer)
        {
            return reader.Value is long key && References.TryRemove(key, out var reference) ? reference : null;
        }
    }
}
