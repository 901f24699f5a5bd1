using System;
using System.Threading.Tasks;
using MvvmCross.Plugin.Location;
using LorviNo.Core.Data.DataStructures;

namespace LorviNo.Core.Services.Location
{
    /// <summary>
    /// Location updates from the platform's location watcher. Start may be called again while
    /// running; it then does nothing.
    /// </summary>
    public class GeolocationService : IGeolocationService
    {
        private readonly IMvxLocationWatcher _locationWatcher;

        public GeolocationService(IMvxLocationWatcher locationWatcher)
        {
            _locationWatcher = locationWatcher;
        }

        public Geolocation MostRecentLocation { get; private set; }

        public event Action<Geolocation> LocationUpdated;
        public event Action<MvxLocationError> LocationUpdateError;

        public void Start()
        {
            if (_locationWatcher.Started)
            {
                return;
            }

            _locationWatcher.Start(new MvxLocationOptions(), OnLocation, OnError);
        }

        public void Stop()
        {
            _locationWatcher.Stop();
        }

        /// <summary>
        /// True at once when a location is known; otherwise waits for the next update (true) or
        /// error (false).
        /// </summary>
        public async Task<bool> WaitTillAnyLocationProvided()
        {
            if (MostRecentLocation != null)
            {
                return true;
            }

            var completion = new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);
            Action<Geolocation> onLocation = location => completion.TrySetResult(true);
            Action<MvxLocationError> onError = error => completion.TrySetResult(false);

            LocationUpdated += onLocation;
            LocationUpdateError += onError;
            try
            {
                // A location that came between the first check and the subscription counts too.
                if (MostRecentLocation != null)
                {
                    return true;
                }

                return await completion.Task;
            }
            finally
            {
                LocationUpdated -= onLocation;
                LocationUpdateError -= onError;
            }
        }

        private void OnLocation(MvxGeoLocation location)
        {
            MostRecentLocation = new Geolocation(location.Coordinates.Latitude, location.Coordinates.Longitude)
            {
                PrecisionInMeters = location.Coordinates.Accuracy ?? 0
            };
            LocationUpdated?.Invoke(MostRecentLocation);
        }

        private void OnError(MvxLocationError error)
        {
            LocationUpdateError?.Invoke(error);
        }
    }
}
