// Stand-in for Microsoft.AppCenter.Crashes (Crashes): errors the app tracks are kept in
// TrackedErrors and written to standard error; nothing is sent anywhere.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Microsoft.AppCenter.Crashes
{
    /// <summary>
    /// TrackedError and TrackedErrors exist only in this stub; the real Crashes class keeps no
    /// readable list of the errors the app tracked.
    /// </summary>
    public class TrackedError
    {
        internal TrackedError(Exception exception, IDictionary<string, string> properties)
        {
            Exception = exception;
            Properties = properties == null ? new Dictionary<string, string>() : new Dictionary<string, string>(properties);
            Time = DateTimeOffset.Now;
        }

        public Exception Exception { get; }

        public IReadOnlyDictionary<string, string> Properties { get; }

        public DateTimeOffset Time { get; }
    }

    public static class Crashes
    {
        private static readonly List<TrackedError> Errors = new List<TrackedError>();

        public static IReadOnlyList<TrackedError> TrackedErrors
        {
            get
            {
                lock (Errors)
                {
                    return Errors.ToList();
                }
            }
        }

        public static void TrackError(Exception exception, IDictionary<string, string> properties = null)
        {
            lock (Errors)
            {
                Errors.Add(new TrackedError(exception, properties));
            }

            var details = properties == null ? string.Empty : " " + string.Join(", ", properties.Select(pair => $"{pair.Key}={pair.Value}"));
            AppCenter.Log($"error: {exception?.GetType().Name}: {exception?.Message}{details}");
        }
    }
}
