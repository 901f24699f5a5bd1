/*
 * Go-to task command that completes itself once the user is close enough to the task location. The
 * constructor subscribes to location updates. While the task state reported by CTaskState is
 * Accepted, each update, and each collapse, runs VerifyDistance. VerifyDistance computes a
 * haversine distance to the selected or closest location and shows it with the address in
 * DistanceText. Once the user is in range it marks the command completed and uploaded,
 * unsubscribes and executes ProceedCommand. CurrentTask must be set before any verification, since
 * it is dereferenced there.
 */
using System;
using MvvmCross;
using LorviNo.Core.Data.DataStructures;
using LorviNo.Core.Data.Models;
using LorviNo.Core.Helpers.Settings;
using LorviNo.Core.Resources;
using LorviNo.Core.Services;
using LorviNo.Core.Services.Location;


namespace LorviNo.Core.Models.Tasks.Command
{
    public class TaskCommandGoto : TaskCommand
    {
        /// <summary>
        /// Earth's equatorial radius in meters, used as the sphere radius for the haversine
        /// formula.
        /// </summary>
        private const int EarthRadius = 6378137;
        private readonly IGeolocationService _geolocationService;

        private double? _distance;
        private string _distanceText;
        private string _selectedAddress;
        private TaskModelLight _currentTask;

        public TaskCommandGoto()
        {
            OptionType = OptionType.GoTo;

            _geolocationService = Mvx.IoCProvider.Resolve<IGeolocationService>();

            _geolocationService.LocationUpdated += GeolocationServiceOnLocationUpdated;

            UserRangeRadius = LorviNoSettings.CurrentRadius;
        }

        public TaskModelLight CurrentTask
        {
            get => _currentTask;
            set
            {
                _currentTask = value;

                SetCurrentLocationRadius();

                OnPropertyChanged(nameof(CurrentTask));
            }
        }

        /// <summary>
        /// A selected location supplies TaskLocationRadius. Otherwise ClosestLocation is called
        /// against the latest known position, and TaskLocationRadius keeps its previous value.
        /// </summary>
        private void SetCurrentLocationRadius()
        {
            if (_currentTask.SelectedLocation != null)
            {
                TaskLocationRadius = _currentTask.SelectedLocation.Radius;
                return;
            }

            _currentTask.ClosestLocation(ServicesLocation.LocationService.MostRecentLocation);
        }

        public double UserRangeRadius { get; }

        public double TaskLocationRadius { get; private set; }

        public string SelectedAddress
        {
            get => _selectedAddress;
            set
            {
                _selectedAddress = value;
                OnPropertyChanged(nameof(SelectedAddress));
            }
        }

        /// <summary>
        /// The getter is private, so only this class reads it. While it is unset, the Accepted
        /// checks fail and location updates are ignored.
        /// </summary>
        public Func<TaskState> CTaskState { private get; set; }

        public string DistanceText
        {
            get => _distanceText;
            set
            {
                _distanceText = value;
                OnPropertyChanged(nameof(DistanceText));
                ReloadCommand();
            }
        }

        private void GeolocationServiceOnLocationUpdated(Geolocation geolocation)
        {
            if (CTaskState?.Invoke() != TaskState.Accepted)
            {
                return;
            }

            VerifyDistance(geolocation);
        }

        public void VerifyDistance(Geolocation userLocation)
        {
            // Once uploaded, the command drops its subscription and does no more work, so updates
            // that arrive late do nothing.
            if (IsUploaded)
            {
                _geolocationService.LocationUpdated -= GeolocationServiceOnLocationUpdated;
                return;
            }

            var taskLocation = CurrentTask.SelectedLocation ?? CurrentTask.ClosestLocation(userLocation);

            var distance = GetDistanceInMeters(taskLocation, userLocation);

            // The user's range and the location's own radius are added up. For example, with
            // ranges of 100 m and 50 m, a distance of 120 m is under 150 m and becomes 0, so the
            // command completes. A distance of 200 m stays 200, which exceeds 100 m, so the method
            // returns and waits for the next update.
            var hints = UserRangeRadius + taskLocation.Radius;

            _distance = (distance < hints ? 0 : distance);

            DistanceText = SetDistanceText();

            if (_distance > UserRangeRadius)
            {
                return;
            }

            // IsUploaded is set before ProceedCommand runs, so any re-entry through another update
            // returns early at the top.
            IsCompleted = true;
            IsUploaded = true;

            ReloadCommand();

            _geolocationService.LocationUpdated -= GeolocationServiceOnLocationUpdated;

            ProceedCommand.Execute(this);
        }

        private string SetDistanceText()
        {
            if (_distance == null)
            {
                return "";
            }

            var dInM = string.Empty;

            if (_distance < 0)
            {
                return "";
            }

            // Distances under 1000 m show whole meters with the fraction cut off (999.9 gives "999
            // m"). From 1000 m up, one optional decimal is shown in km (1530 gives "1.5 km"),
            // using the current culture's separator.
            if (_distance < 1000)
            {
                dInM = $"{(int) _distance.Value} m";
            }

            if (_distance >= 1000)
            {
                var dInKm = _distance / 1000d;
                dInM = $"{dInKm:0.#} km";
            }

            return $"{UserInterface.CommandGoto_Address}: {SelectedAddress}\n"
                   + $"{UserInterface.CommandGoto_Distance}: {dInM}";
        }

        /// <summary>
        /// Collapsing gives one more check against the most recent known position, even if no
        /// update event arrived.
        /// </summary>
        protected override void OnCollapsingStarted()
        {
            if (CTaskState?.Invoke() != TaskState.Accepted)
            {
                return;
            }

            VerifyDistance(ServicesLocation.LocationService.MostRecentLocation);
        }

        /// <summary>
        /// Unsubscribing here stops the geolocation service from keeping this object alive and
        /// calling into it after disposal.
        /// </summary>
        protected override void OnDispose()
        {
            base.OnDispose();

            _geolocationService.LocationUpdated -= GeolocationServiceOnLocationUpdated;
        }

        /// <summary>
        /// Haversine great-circle distance in meters on a sphere. One degree of latitude difference
        /// gives about 6378137 × π/180 ≈ 111,319 m.
        /// </summary>
        private double GetDistanceInMeters(Geolocation g1, Geolocation g2)
        {
            double lat1InRadians = ToRadians(g1.Latitude);
            double lat2InRadians = ToRadians(g2.Latitude);
            double latDifferenceInRadians = ToRadians(g2.Latitude - g1.Latitude);
            double lonDifferenceInRadians = ToRadians(g2.Longitude - g1.Longitude);

            double value =
                Math.Sin(latDifferenceInRadians / 2.0) * Math.Sin(latDifferenceInRadians / 2.0) +
                Math.Cos(lat1InRadians) * Math.Cos(lat2InRadians) *
                Math.Sin(lonDifferenceInRadians / 2.0) * Math.Sin(lonDifferenceInRadians / 2.0);

            double c = 2.0 * Math.Atan2(Math.Sqrt(value), Math.Sqrt(1.0 - value));
            double d = EarthRadius * c;

            return d;
        }

        private double ToRadians(double angle)
        {
            return (Math.PI / 180) * angle;
        }
    }
}
