// Stand-in for Microsoft.AppCenter.Analytics (Analytics): events are kept in TrackedEvents and
// written to standard error; nothing is sent anywhere.
using System.Collections.Generic;
using System.Linq;

namespace Microsoft.AppCenter.Analytics
{
    public static class Analytics
    {
        /// <summary>
        /// Events are kept even before AppCenter.Start; the real SDK drops events until Analytics
        /// has been started.
        /// </summary>
        private static readonly List<KeyValuePair<string, IDictionary<string, string>>> Events = new List<KeyValuePair<string, IDictionary<string, string>>>();

        public static IReadOnlyList<KeyValuePair<string, IDictionary<string, string>>> TrackedEvents
        {
            get
            {
                lock (Events)
                {
                    return Events.ToList();
                }
            }
        }

        public static void TrackEvent(string name, IDictionary<string, string> properties = null)
        {
            lock (Events)
            {
                Events.Add(new KeyValuePair<string, IDictionary<string, string>>(name, properties));
            }

            AppCenter.Log("event: " + name);
        }
    }
}
