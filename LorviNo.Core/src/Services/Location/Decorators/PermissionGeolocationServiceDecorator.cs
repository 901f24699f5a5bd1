/*
 * Gates location on the location permission, which is checked or requested through
 * Plugin.Permissions. Start keeps the permission task so that WaitTillAnyLocationProvided awaits
 * the same answer rather than asking again. The wrapped service's events are re-raised as this
 * object's own, so subscribers get both forwarded errors and the denial through one event.
 */
using System;
using System.Threading.Tasks;
using MvvmCross.Plugin.Location;
using Plugin.Permissions;
using Plugin.Permissions.Abstractions;
using LorviNo.Core.Data.DataStructures;

namespace LorviNo.Core.Services.Location.Decorators
{
    /// <summary>
    /// Starts the wrapped service only once the location permission is granted, asking for it when
    /// it is not; without it a PermissionDenied error is reported instead.
    /// </summary>
    public class PermissionGeolocationServiceDecorator : IGeolocationService
    {
        private readonly IGeolocationService _geolocationService;
        /// <summary>
        /// Set by Start and null before it runs; in that case WaitTillAnyLocationProvided only
        /// checks the status and never prompts.
        /// </summary>
        private Task<bool> _permission;

        public PermissionGeolocationServiceDecorator(IGeolocationService geolocationService)
        {
            _geolocationService = geolocationService;
            // These handlers look up this object's events at each raise, so subscribers added
            // later still receive updates.
            _geolocationService.LocationUpdated += location => LocationUpdated?.Invoke(location);
            _geolocationService.LocationUpdateError += error => LocationUpdateError?.Invoke(error);
        }

        public Geolocation MostRecentLocation => _geolocationService.MostRecentLocation;

        public event Action<Geolocation> LocationUpdated;
        public event Action<MvxLocationError> LocationUpdateError;

        /// <summary>
        /// Returns to the caller before the permission answer arrives, so the outcome is seen only
        /// through the events or WaitTillAnyLocationProvided.
        /// </summary>
        public async void Start()
        {
            _permission = EnsurePermission();
            if (await _permission)
            {
                _geolocationService.Start();
            }
            else
            {
                LocationUpdateError?.Invoke(new MvxLocationError(MvxLocationErrorCode.PermissionDenied));
            }
        }

        public void Stop()
        {
            _geolocationService.Stop();
        }

        /// <summary>
        /// False without the permission; a request started by Start is waited for first.
        /// </summary>
        public async Task<bool> WaitTillAnyLocationProvided()
        {
            // Awaiting the stored task again reuses Start's answer rather than prompting a second
            // time.
            var granted = _permission != null
                ? await _permission
                : await CrossPermissions.Current.CheckPermissionStatusAsync(Permission.Location) == PermissionStatus.Granted;
            if (!granted)
            {
                return false;
            }

            return await _geolocationService.WaitTillAnyLocationProvided();
        }

        private static async Task<bool> EnsurePermission()
        {
            if (await CrossPermissions.Current.CheckPermissionStatusAsync(Permission.Location) == PermissionStatus.Granted)
            {
                return true;
            }

            var results = await CrossPermissions.Current.RequestPermissionsAsync(Permission.Location);
            // A result with no Location entry counts as denied.
            return results.TryGetValue(Permission.Location, out var status) && status == PermissionStatus.Granted;
        }
    }
}
