// Stand-in for the phone's activity manager command (`am start -n PACKAGE/.ACTIVITY`): it starts
// one of the app's activities by an explicit intent from the screen shown now. The launcher offers
// it for screens that the app's own navigation never opens with the settings it has (the start
// screen guide, sign-up, the password reminders), so they can be tried from the nearest point.
using System;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Runtime;

namespace LorviNo.Launcher
{
    public partial class LauncherHost
    {
        /// <summary>Starts the app's activity of that class name, as an explicit intent does.</summary>
        public void Open(string activity)
        {
            var type = typeof(LorviNo.Droid.MainApplication).Assembly.GetTypes()
                .FirstOrDefault(t => t.Name == activity && typeof(Activity).IsAssignableFrom(t) && !t.IsAbstract)
                ?? throw new InvalidOperationException($"The app has no activity {activity}.");
            AndroidHost.RunOnMain(() =>
            {
                Context from = (Context) AndroidHost.CurrentActivity ?? AndroidHost.Application;
                from.StartActivity(new Intent(from, type));
            });
            Settle();
        }
    }
}
