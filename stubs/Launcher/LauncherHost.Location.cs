// Stand-in for the phone's GPS fix (the device's location service): the launcher's setting of where
// the phone is. The host's LocationManager hands it to the app as its last known location, which
// its location watcher passes on; until it is set the phone has no fix.
using System;
using Android.Locations;

namespace LorviNo.Launcher
{
    public partial class LauncherHost
    {
        /// <summary>Puts the phone at that position (degrees), with the accuracy given in metres.</summary>
        public void Locate(double latitude, double longitude, float accuracy = 10)
        {
            LocationManager.LastKnown = new Location(LocationManager.GpsProvider)
            {
                Latitude = latitude,
                Longitude = longitude,
                Accuracy = accuracy,
                Time = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds()
            };
        }
    }
}
