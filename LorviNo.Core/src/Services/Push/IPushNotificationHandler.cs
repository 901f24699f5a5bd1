/*
 * Callback with an event-handler signature for received App Center pushes.
 */
using Microsoft.AppCenter.Push;

namespace LorviNo.Core.Services.Push
{
    public interface IPushNotificationHandler
    {
        void PushNotificationReceived(object sender, PushNotificationReceivedEventArgs e);
    }
}
