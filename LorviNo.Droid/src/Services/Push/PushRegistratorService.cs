/*
 * Checks whether the app can show push notifications and, if not, asks the user to turn them on.
 * RegisterToPushAsync returns true at once when notifications are enabled. Otherwise it publishes
 * a message so the UI can highlight its notifications text, shows a confirm dialog and returns
 * false without waiting for the answer. If the user confirms, it opens the system notification
 * settings. PushesEnabled combines the app-wide switch with the configured channel's importance on
 * Android 8 and later.
 */
using System.Threading.Tasks;
using Acr.UserDialogs;
using LorviNo.Core.Configuration;
using LorviNo.Core.Interfaces;
using LorviNo.Core.Messenging.Messages;
using LorviNo.Core.Services;
using LorviNo.Core.Services.Push;
using MvvmCross;
using Android.OS;
using Xamarin.Essentials;
using System;
using Android.Net;
using AndroidX.Core.App;
using Android.App;
using Android.Content;
using LorviNo.Core.Resources;
using MvvmCross.Platforms.Android;

namespace LorviNo.Droid.Services.Push
{
    public class PushRegistratorService : IPushRegistratorService
    {
        public async Task<bool> RegisterToPushAsync()
        {
            var enabled = await PushesEnabled();

            if (enabled)
                return true;

            ServicesLocation.Messenger.Publish(new HighlightNotificationsTextCoronaMessage(this));

            // Confirm takes a callback, so the method reaches return false before the user
            // answers.
            Mvx.IoCProvider.Resolve<IUserDialogs>().Confirm(new ConfirmConfig()
            {
                AndroidStyleId = Mvx.IoCProvider.Resolve<IResourceHelper>().TaskInProgressConfirmDialogStyle,
                Title = UserInterface.ErrorOccured,
                Message = UserInterface.Corona_Push_Allow,
                OkText = UserInterface.Dialog_Ok,
                CancelText = UserInterface.Dialog_Cancel,
                OnAction = (b) =>
                {
                    if (b)
                    {
                        var intent = new Intent();

                        // The extras set here are set again in the branches below, and the version
                        // branch decides the final action. API 26 and up, and API 21 to 25, keep
                        // APP_NOTIFICATION_SETTINGS; older versions switch to
                        // APPLICATION_DETAILS_SETTINGS with a package: URI.
                        intent.SetAction("android.settings.APP_NOTIFICATION_SETTINGS");
                        intent.PutExtra("app_package", AppInfo.PackageName);
                        intent.PutExtra("app_uid", MainApplication.AppContext.ApplicationInfo.Uid);
                        intent.PutExtra("android.provider.extra.APP_PACKAGE", AppInfo.PackageName);

                        if (Build.VERSION.SdkInt >= BuildVersionCodes.O)
                        {
                            intent.SetAction("android.settings.APP_NOTIFICATION_SETTINGS");
                            intent.PutExtra("android.provider.extra.APP_PACKAGE", AppInfo.PackageName);
                        }
                        else if (Build.VERSION.SdkInt >= BuildVersionCodes.Lollipop)
                        {
                            intent.SetAction("android.settings.APP_NOTIFICATION_SETTINGS");
                            intent.PutExtra("app_package", AppInfo.PackageName);
                            intent.PutExtra("app_uid", Application.Context.ApplicationInfo.Uid);
                        }
                        else
                        {
                            intent.SetAction("android.settings.APPLICATION_DETAILS_SETTINGS");
                            intent.AddCategory("android.intent.category.DEFAULT");
                            intent.SetData(Android.Net.Uri.Parse("package:" + AppInfo.PackageName));
                        }
                        // NewTask is required because the activity is started from the application
                        // context, not from an activity.
                        intent.SetFlags(ActivityFlags.NewTask);
                        Application.Context.StartActivity(intent);
                    }
                }
            });

            return false;
        }

        public async Task<bool> PushesEnabled()
        {
            var currentActivity = Mvx.IoCProvider.Resolve<IMvxAndroidCurrentTopActivity>()?.Activity;

            // Without a current activity the result is false, which makes RegisterToPushAsync show
            // its prompt.
            if (currentActivity == null)
                return false;

            NotificationManagerCompat manager = NotificationManagerCompat.From(currentActivity);

            var result = manager.AreNotificationsEnabled();

            // Versions before Android 8 have no channels, so the app-wide switch alone decides.
            if (Build.VERSION.SdkInt < BuildVersionCodes.O)
                return result;

            // If the system service is not a NotificationManager, the app-wide result is returned
            // unchanged.
            if (!(currentActivity.GetSystemService(Context.NotificationService) is NotificationManager notificationManager))
                return result;

            var channel = notificationManager.GetNotificationChannel(InstanceConfig.NotificationChannelName);

            // A missing channel counts as disabled. So on Android 8 and later, enabled app
            // notifications with the channel not yet created still give false.
            var channelEnabled = channel != null && channel.Importance != NotificationImportance.None;

            return result && channelEnabled;
        }

        /// <summary>
        /// True only from API 26 (Android 8) onward.
        /// </summary>
        public bool PushesPossible => Build.VERSION.SdkInt >= BuildVersionCodes.O;
    }
}
