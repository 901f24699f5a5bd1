/*
 * Shows a received push as a system notification that opens the splash activity when tapped. The
 * current top activity serves as the context for the intent, the channel and the notification. On
 * Android 8.0 (API 26) and above, a notification channel is created on the first call and kept for
 * the life of the instance.
 */
using System;
using Android.App;
using Android.Media;
using Android.OS;
using Android.Support.V4.App;
using Microsoft.AppCenter.Push;
using MvvmCross.Platforms.Android;
using NotificationCompat = Android.Support.V4.App.NotificationCompat;
using LorviNo.Core.Configuration.Modules;
using LorviNo.Droid.Activities.Base;

namespace LorviNo.Droid.Services.Push
{
    public class DroidPushNotificationsDisplayer : IPushNotificationsDisplayer
    {
        private readonly IMvxAndroidCurrentTopActivity _currentTopActivity;
        private NotificationChannel _channel;

        public DroidPushNotificationsDisplayer(IMvxAndroidCurrentTopActivity currentTopActivity)
        {
            _currentTopActivity = currentTopActivity;
        }

        public void DisplayPush(PushNotificationReceivedEventArgs args, Action okAction, bool displayWhenInForeground = false)
        {
            // A fixed request code with UpdateCurrent reuses one PendingIntent across pushes
            // instead of making a new one each time.
            var pendingIntent = PendingIntent.GetActivity(_currentTopActivity.Activity, 12345, new Android.Content.Intent(_currentTopActivity.Activity, typeof(SplashActivity)), PendingIntentFlags.UpdateCurrent);

            // Channels are required from API 26; the cached field limits creation to once per
            // instance.
            if (_channel == null && (int) Build.VERSION.SdkInt >= 26)
            {
                // The channel id must match the id given to the builder below, or the notification
                // is not shown on newer systems.
                _channel = new NotificationChannel("default", "default channel", NotificationImportance.High);

                var notificationManager = (NotificationManager) _currentTopActivity.Activity.GetSystemService(Android.Content.Context.NotificationService);

                notificationManager.CreateNotificationChannel(_channel);
            }

            var notification = new NotificationCompat.Builder(_currentTopActivity.Activity, "default")
                .SetContentTitle(args.Title)
                .SetContentText(args.Message)
                .SetSmallIcon(Resource.Drawable.splash_logo)
                .SetAutoCancel(true)
                .SetContentIntent(pendingIntent)
                .Build();

            // The fixed notification id 1 makes each new push replace the previous one instead of
            // stacking.
            NotificationManagerCompat.From(_currentTopActivity.Activity).Notify(1, notification);
        }
    }
}
