/*
 * Shows an ongoing foreground notification while location is being fetched, and drops it once
 * fetching has not been prolonged recently. The invoker receives fetch messages: the first
 * fetching message starts the service and later ones push its end time forward. Once started, the
 * service polls every 3.5 seconds and stops its foreground state when the end time has passed. The
 * two classes share state through the static IsFetching flag and end time.
 */
using System;
using System.Threading.Tasks;
using Android;
using Android.App;
using Android.Content;
using Android.OS;
using AndroidX.Core.App;
using Android.Graphics;
using LorviNo.Core.Messenging.Messages;
using LorviNo.Core.Resources;

namespace LorviNo.Droid.Services.Map
{
    [Service]
    public class GeolocationNotificationService : Service
    {
        /// <summary>
        /// Set by OnStartCommand and cleared when polling stops; Start reads it so a second start
        /// request is skipped.
        /// </summary>
        public static bool IsFetching;
        private static DateTime _end;

        public static void Prolong()
        {
            // Moves the end time to three seconds from now in local time, which is also the time
            // CheckIfClose compares against.
            _end = DateTime.Now.AddSeconds(3);
        }

        public override IBinder OnBind(Intent intent)
        {
            // Returning null means the service can only be started, not bound.
            return null;
        }

        public override StartCommandResult OnStartCommand(Intent intent, StartCommandFlags flags, int startId)
        {
            IsFetching = true;

            Notification notification = new NotificationCompat.Builder(this, "LowPriorityChannel")
                .SetContentTitle("Kwarantanna Domowa")
                .SetContentText(UserInterface.KD_GetingLocation) 
                .SetSmallIcon(Resource.Drawable.ic_notif)
                .SetOngoing(true)
                .SetVibrate(new long[] {0})
                .Build();

            CheckIfClose();
            // On Android 8 and later a service launched with StartForegroundService must enter the
            // foreground soon after, which happens here on every start.
            StartForeground(133773321, notification);

            return base.OnStartCommand(intent, flags, startId);
        }

        private void CheckIfClose()
        {
            Task.Run(async () =>
            {
                await Task.Delay(3500);

                if (!IsFetching)
                    return;

                // Example: a Prolong at t=0 sets the end to t=3, so the check at t=3.5 stops the
                // service. A Prolong at t=2 sets the end to t=5, so the check at t=3.5 schedules
                // another check at t=7.
                if (_end > DateTime.Now)
                    CheckIfClose();
                else
                {
                    IsFetching = false;
                    StopForeground(true);
                }
            });   
        }
    }

    class GeolocationNotificationServiceInvoker
    {
        private readonly Context _context;
        /// <summary>
        /// This field holds the last reported fetching state, so repeated fetching messages prolong
        /// the running service instead of starting it again.
        /// </summary>
        private bool _isFetching;

        public GeolocationNotificationServiceInvoker(Context context)
        {
            _context = context;
        }

        public void MessageReceiver(GeolocationFetchMessage message)
        {
            // Acts on the previous state: a fetching message prolongs an active session, and one
            // arriving while idle starts the service.
            if (_isFetching)
            {
                if (!message.Fetching)
                    Stop();

                else if (message.Fetching)
                    Prolong();
            }
            else
            {
                if (message.Fetching)
                    Start();
            }

            _isFetching = message.Fetching;
        }

        private void Start()
        {
            if (GeolocationNotificationService.IsFetching)
                return;

            var intent = new Intent(_context, typeof(GeolocationNotificationService));

            if (Build.VERSION.SdkInt >= BuildVersionCodes.O)
                _context.StartForegroundService(intent);
            else
                _context.StartService(intent);
        }

        private void Prolong()
        {
            GeolocationNotificationService.Prolong();
        }

        private void Stop()
        {
            return;
        }
    }
}
