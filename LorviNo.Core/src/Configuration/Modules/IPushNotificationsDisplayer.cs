/*
 * Displays a received App Center push with an ok action, and by default does not display it while
 * the app is in the foreground.
 */
using System;
using Microsoft.AppCenter.Push;

namespace LorviNo.Core.Configuration.Modules
{
    public interface IPushNotificationsDisplayer
    {
        void DisplayPush(PushNotificationReceivedEventArgs args, Action okAction, bool displayWhenInForeground = false);
    }
}
