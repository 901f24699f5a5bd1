/*
 * Reacts to an incoming App Center push by handing the event arguments to the push displayer,
 * together with an empty callback and a false flag.
 */
using Microsoft.AppCenter.Push;
using LorviNo.Core.Resources;
using LorviNo.Core.Services.Push;
using LorviNo.Core.ViewModels.Login;

namespace LorviNo.Core.Configuration.Modules
{
    public class PushNotificationHandler : IPushNotificationHandler
    {
        private const string IndustryKey = "industry";
        private const string SurveyKey = "survey";

        private readonly IPushNotificationsDisplayer _pushNotificationsDisplayer;

        public PushNotificationHandler(IPushNotificationsDisplayer pushNotificationsDisplayer)
        {
            _pushNotificationsDisplayer = pushNotificationsDisplayer;
        }

        public void PushNotificationReceived(object sender, PushNotificationReceivedEventArgs e)
        {
            // The callback passed here does nothing, so no extra action runs.
            _pushNotificationsDisplayer.DisplayPush(e, () => { }, false);
        }
    }
}
