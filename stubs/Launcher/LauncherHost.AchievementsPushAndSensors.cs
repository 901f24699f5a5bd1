// Stand-in for the achievements row of the app's menu (the app's own AchievementMenuItem), which
// this deployment's menu doesn't list: a deep link to the achievement progress (`show
// AchivementProgressViewModel`) is answered as a tap on that row's current level would be.
// Stand-in for the push service on the phone (Firebase Cloud Messaging and App Center's push SDK):
// the first push hands the app's Firebase messaging service the device's token, as Firebase does
// once it has one, and then each push is delivered as a message to that service and, through App
// Center, to the app's subscribers. The notifications that the app posts are listed back.
// Stand-in for the phone's motion sensors: a reading of the accelerometer or the magnetic field
// sensor goes to the host's sensor manager, which reports it to the app.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Hardware;
using Android.Runtime;
using Firebase.Messaging;
using Microsoft.AppCenter.Push;
using MvvmCross;
using LorviNo.Core.Models.Menu;
using LorviNo.Core.Services.Settings;
using LorviNo.Core.ViewModels.Base;

namespace LorviNo.Launcher
{
    public partial class LauncherHost
    {
        private FirebaseMessagingService _messagingService;

        /// <summary>
        /// The achievements row, expanded, loads the user's points from the server and drops the
        /// levels already passed; its current level, tapped, opens the progress screen with the
        /// levels left.
        /// </summary>
        private void ShowAchievementProgress()
        {
            AchievementMenuItem row = null;
            AndroidHost.RunOnMain(() =>
            {
                var from = (INavigatingObject) AndroidHost.CurrentActivity.GetType().GetProperties().First(p => p.Name == "ViewModel").GetValue(AndroidHost.CurrentActivity);
                row = new AchievementMenuItem(string.Empty, string.Empty, default(MenuType), from, Mvx.IoCProvider.Resolve<ISettingsService>());
                row.Expanded = true;
            });
            WaitFor(() => row.CurrentPoints != 0, TimeSpan.FromSeconds(5));
            AndroidHost.RunOnMain(() => row.ProgressItemSelectedCommand.Execute(row.ProgressItems[0]));
            Settle();
        }

        /// <summary>A reading of the accelerometer (m/s²) or the magnetic field sensor (µT).</summary>
        public void Sense(string sensor, float x, float y, float z)
        {
            var type = sensor == "accelerometer" ? SensorType.Accelerometer
                : sensor == "magnetic" ? SensorType.MagneticField
                : throw new ArgumentException("The phone senses accelerometer or magnetic readings.");
            ((SensorManager) AndroidHost.Application.GetSystemService(Context.SensorService)).Deliver(type, x, y, z);
            Settle();
        }

        /// <summary>The device's token that Firebase handed to the app, once it has handed one.</summary>
        public string PushToken { get; private set; }

        /// <summary>
        /// Delivers a push with that text; returns the notifications that the app shows then (one
        /// "notification: TITLE: TEXT" line each).
        /// </summary>
        public string Push(string message)
        {
            AndroidHost.RunOnMain(() =>
            {
                if (_messagingService == null)
                {
                    var type = typeof(LorviNo.Droid.MainApplication).Assembly.GetTypes()
                        .Single(t => typeof(FirebaseMessagingService).IsAssignableFrom(t) && !t.IsAbstract);
                    _messagingService = (FirebaseMessagingService) Activator.CreateInstance(type);
                    _messagingService.OnCreate();
                    PushToken = "fcm-" + Guid.NewGuid().ToString("N");
                    _messagingService.OnNewToken(PushToken);
                }
                _messagingService.OnMessageReceived(new RemoteMessage(new Dictionary<string, string> { ["message"] = message }, null, null));
                Microsoft.AppCenter.Push.Push.Receive(new PushNotificationReceivedEventArgs { Title = "LorviNo", Message = message });
            });
            Settle();
            string shown = null;
            AndroidHost.RunOnMain(() =>
            {
                var manager = (NotificationManager) AndroidHost.Application.GetSystemService(Context.NotificationService);
                shown = string.Concat(manager.Shown.OrderBy(n => n.Key).Select(n => $"notification: {n.Value.Title}: {n.Value.Text}\n"));
            });
            return shown;
        }
    }
}
