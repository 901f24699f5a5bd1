/*
 * Shows a local notification for each incoming Firebase Cloud Messaging message, and registers
 * each new FCM token with an Azure Notification Hub. Firebase calls OnMessageReceived and
 * OnNewToken. Token registration creates a native registration and then a template registration
 * built on the handle that the native one returns. Only after both succeed is the token saved to
 * settings and a PushTokenUpdated message published. Any exception in that sequence is reported to
 * App Center Crashes instead.
 */
using System;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Graphics;
using AndroidX.Core.App;
using AndroidX.Core.Content;
using Firebase.Messaging;
using Java.IO;
using Microsoft.AppCenter.Crashes;
using LorviNo.Core.Configuration;
using LorviNo.Core.Helpers.Settings;
using LorviNo.Core.Messenging.Messages.Main;
using LorviNo.Core.Resources;
using LorviNo.Core.Services;
using LorviNo.Core.Services.Push;
using WindowsAzure.Messaging;

namespace LorviNo.Droid.Services.Push
{
    /// <summary>
    /// Azure notifications hub android service.
    /// </summary>
    [Service]
    [IntentFilter(new[] {"com.google.firebase.MESSAGING_EVENT"})]
    [IntentFilter(new[] {"com.google.firebase.INSTANCE_ID_EVENT"})]
    public class AzureNotificationsHubAndroidService : FirebaseMessagingService
    {
        // Uses the notification body when the message carries a notification payload, otherwise
        // the first value of the data payload; with an empty data payload, First throws
        // InvalidOperationException.
        public override void OnMessageReceived(RemoteMessage message)
        {
            base.OnMessageReceived(message);

            var body = string.Empty;

            if (message.GetNotification() != null)
            {
                body = message.GetNotification().Body;
            }
            else
            {
                body = message.Data.Values.First();
            }

            SendLocalNotification(body);
        }

        public override void OnNewToken(string token)
        {
            SendRegistrationToServer(token);
        }

        private void SendLocalNotification(string body)
        {
            // ClearTop brings an existing MainActivity forward and closes the activities above it;
            // the body travels as the "message" extra.
            var intent = new Intent(this, typeof(Activities.Main.MainActivity));
            intent.AddFlags(ActivityFlags.ClearTop);
            intent.PutExtra("message", body);

            // Request code 0 with OneShot gives a pending intent that can be fired only once.
            var pendingIntent = PendingIntent.GetActivity(this, 0, intent, PendingIntentFlags.OneShot);

            var notificationBuilder = new AndroidX.Core.App.NotificationCompat.Builder(this, InstanceConfig.NotificationChannelName)
                .SetContentTitle(UserInterface.ApplicationTitle)
                .SetSmallIcon(Resource.Drawable.ic_notification_default)
                .SetLargeIcon(BitmapFactory.DecodeResource(Resources, Resource.Drawable.ic_notification_default))
                .SetContentText(body)
                .SetAutoCancel(true)
                .SetShowWhen(true)
                .SetStyle(new NotificationCompat.BigTextStyle().BigText(body))
                .SetContentIntent(pendingIntent);

            // Notification channels exist from API 26; the channel name is also passed to the
            // builder's constructor.
            if ((int)Android.OS.Build.VERSION.SdkInt >= 26)
            {
                notificationBuilder.SetChannelId(InstanceConfig.NotificationChannelName);
            }

            var notificationManager = NotificationManager.FromContext(this);
            // The fixed id 0 makes each new notification replace the previous one rather than
            // stack.
            notificationManager.Notify(0, notificationBuilder.Build());
        }

        private void SendMessageToMainPage(string body)
        {
        }
        
        // The template registration uses the PNS handle from the native registration, and both use
        // the same subscription tags; if either call throws, PushId is left unchanged and nothing
        // is published.
        private async void SendRegistrationToServer(string token)
        {
            try
            {
                var hub = new NotificationHub(InstanceConfig.NotificationHubName, InstanceConfig.ListenConnectionString, this);
                var registration = hub.Register(token, InstanceConfig.SubscriptionTags);
                var pnsHandle = registration.PNSHandle;
                var templateRegistration = hub.RegisterTemplate(pnsHandle, "defaultTemplate", InstanceConfig.FCMTemplateBody, InstanceConfig.SubscriptionTags);

                LorviNoSettings.PushId = token;
                ServicesLocation.Messenger.Publish(new PushTokenUpdated(this));
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
            }
        }
    }
}
