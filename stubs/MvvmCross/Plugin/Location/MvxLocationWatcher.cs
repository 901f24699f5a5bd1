// Stand-in for MvvmCross's Location plugin (IMvxLocationWatcher, MvxLocationWatcher): a watcher
// started with callbacks; a platform watcher derives from MvxLocationWatcher and reports fixes
// and errors through SendLocation and SendError.
using System;

namespace MvvmCross.Plugin.Location
{
    public interface IMvxLocationWatcher
    {
        void Start(MvxLocationOptions options, Action<MvxGeoLocation> success, Action<MvxLocationError> error);

        void Stop();

        bool Started { get; }

        MvxGeoLocation CurrentLocation { get; }

        MvxGeoLocation LastSeenLocation { get; }
    }

    public abstract class MvxLocationWatcher : IMvxLocationWatcher
    {
        private readonly object _lock = new object();
        private Action<MvxGeoLocation> _locationCallback;
        private Action<MvxLocationError> _errorCallback;

        public bool Started { get; private set; }

        public MvxGeoLocation CurrentLocation { get; private set; }

        public MvxGeoLocation LastSeenLocation { get; private set; }

        public void Start(MvxLocationOptions options, Action<MvxGeoLocation> success, Action<MvxLocationError> error)
        {
            lock (_lock)
            {
                if (Started)
                {
                    throw new InvalidOperationException("The location watcher is already started");
                }

                _locationCallback = success;
                _errorCallback = error;
                PlatformSpecificStart(options ?? new MvxLocationOptions());
                Started = true;
            }
        }

        public void Stop()
        {
            lock (_lock)
            {
                if (!Started)
                {
                    return;
                }

                PlatformSpecificStop();
                Started = false;
                _locationCallback = null;
                _errorCallback = null;
                CurrentLocation = null;
            }
        }

        protected abstract void PlatformSpecificStart(MvxLocationOptions options);

        protected abstract void PlatformSpecificStop();

        protected void SendLocation(MvxGeoLocation location)
        {
            CurrentLocation = location;
            LastSeenLocation = location;
            _locationCallback?.Invoke(location);
        }

        protected void SendError(MvxLocationError error)
        {
            _errorCallback?.Invoke(error);
        }
    }
}
