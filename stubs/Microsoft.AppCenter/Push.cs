// Stand-in for Microsoft.AppCenter.Push (Push, PushNotificationReceivedEventArgs): the received push
// that the app's handler and displayer take, and the event that App Center raises for it; the host
// delivers the pushes (Receive), as App Center's SDK does when the push service hands one over.
using System;
using System.Collections.Generic;

namespace Microsoft.AppCenter.Push
{
    public class PushNotificationReceivedEventArgs : EventArgs
    {
        public string Title { get; set; }

        public string Message { get; set; }

        public IDictionary<string, string> CustomData { get; set; } = new Dictionary<string, string>();
    }

    public class Push
    {
        public static event EventHandler<PushNotificationReceivedEventArgs> PushNotificationReceived;

        /// <summary>A push arrives: the app's subscribers are told, as App Center tells them.</summary>
        public static void Receive(PushNotificationReceivedEventArgs push)
        {
            PushNotificationReceived?.Invoke(null, push);
        }
    }
}
