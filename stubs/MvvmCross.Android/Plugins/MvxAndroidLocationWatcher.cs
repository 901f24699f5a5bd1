// Stand-in for MvvmCross's Location plugin on Android (MvxAndroidLocationWatcher): fixes come
// from the host's location service (LocationManager.LastKnown, set from the host's settings);
// the last known position is sent when the watcher starts and whenever it changes.
using System;
using System.Threading;
using Android.Locations;

namespace MvvmCross.Plugin.Location.Platforms.Android
{
    public class MvxAndroidLocationWatcher : MvxLocationWatcher
    {
        private Timer _timer;
        private global::Android.Locations.Location _lastSent;

        protected override void PlatformSpecificStart(MvxLocationOptions options)
        {
            var period = options.TimeBetweenUpdates > TimeSpan.FromSeconds(1) ? options.TimeBetweenUpdates : TimeSpan.FromSeconds(1);
            _timer = new Timer(state => Poll(), null, TimeSpan.Zero, period);
        }

        protected override void PlatformSpecificStop()
        {
            _timer?.Dispose();
            _timer = null;
            _lastSent = null;
        }

        private void Poll()
        {
            var location = LocationManager.LastKnown;
            if (location == null || ReferenceEquals(location, _lastSent))
            {
                return;
            }

            _lastSent = location;
            SendLocation(new MvxGeoLocation
            {
                Coordinates = new MvxCoordinates
                {
                    Latitude = location.Latitude,
                    Longitude = location.Longitude,
                    Altitude = location.Altitude,
                    Accuracy = location.Accuracy,
                    Heading = location.Bearing,
                    Speed = location.Speed
                },
                Timestamp = location.Time > 0 ? DateTimeOffset.FromUnixTimeMilliseconds(location.Time) : DateTimeOffset.Now
            });
        }
    }
}
