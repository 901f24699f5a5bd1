// Stand-in for Microsoft.AppCenter.Push (PushNotificationReceivedEventArgs): the received push
// that the app's handler and displayer take.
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
}
