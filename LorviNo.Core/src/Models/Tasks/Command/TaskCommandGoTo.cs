/*
 * Location check-in step of a task: on construction it subscribes to
 * IGeolocationService.LocationUpdated, and while CTaskState reports Started it measures the
 * great-circle distance from the user to the task's location on each update and when the row
 * starts collapsing. Coming within UserRangeRadius plus the location's radius marks the command
 * completed and uploaded, unsubscribes, and by default runs ProceedCommand. DistanceText shows the
 * address and the remaining distance.
 */
using System;
using MvvmCross;
using MvvmCross.Commands;
using LorviNo.Core.Data.DataStructures;
using LorviNo.Core.Data.Models;
using LorviNo.Core.Helpers.Settings;
using LorviNo.Core.Messenging.Messages.Main;
using LorviNo.Core.Resources;
using LorviNo.Core.Services;
using LorviNo.Core.Services.Location;

namespace LorviNo.Core.Models.Tasks.Command
{
    public class TaskCommandGoTo : TaskCommand
    {
        /// <summary>
        /// In metres; used as the sphere radius in GetDistanceInMeters, so distances come out in
        /// metres.
        /// </summary>
        private const int EarthRadius = 6378137;
        private readonly IGeolocationService _geolocationService;
        private double? _distance;
        private string _distanceText;
        private string _selectedAddress;
        private TaskModelLight _currentTask;

        public TaskCommandGoTo()
        {
            OptionType = Models.Tasks.OptionType.GoTo;

            _geolocationService = Mvx.IoCProvider.Resolve<IGeolocationService>();
            _geolocationService.LocationUpdated += GeolocationServiceOnLocationUpdated;
            // Read once here; the property has no setter, so later settings changes do not reach
            // this instance.
            UserRangeRadius = LorviNoSettings.CurrentRadius;
        }

        /// <summary>
        /// Must be set to a non-null task before any distance check, since both
        /// SetCurrentLocationRadius and VerifyDistance dereference it.
        /// </summary>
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

        protected override TaskType GetTaskType()
        {
            if (CurrentTask == null)
            {
                return base.GetTaskType();
            }

            return CurrentTask.TaskType;
        }

        private void SetCurrentLocationRadius()
        {
            // TaskLocationRadius is copied only from a selected location.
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
        /// Supplies the task state on demand; while it is unset, the null-conditional call yields
        /// null, which never equals Started, so no checks run.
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
            if (CTaskState?.Invoke() != TaskState.Started)
            {
                return;
            }

            VerifyDistance(geolocation);
        }

        /// <summary>
        /// An already uploaded command only unsubscribes. Passing proceed as false completes the
        /// step without moving on to the next one.
        /// </summary>
        public void VerifyDistance(Geolocation userLocation, bool proceed = true)
        {
            if (IsUploaded)
            {
                _geolocationService.LocationUpdated -= GeolocationServiceOnLocationUpdated;
                return;
            }

            Geolocation selectedLocation = CurrentTask.SelectedLocation ?? CurrentTask.ClosestLocation(userLocation);
            double distanceInMeters = GetDistanceInMeters(selectedLocation, userLocation);
            double allowedDistance = UserRangeRadius + selectedLocation.Radius;
            // Anything inside the allowed distance counts as 0. Example: user range 50 m, location
            // radius 100 m, measured 120 m gives 0 and completes the step; measured 400 m stays
            // 400 and the step remains open.
            _distance = distanceInMeters < allowedDistance ? 0 : distanceInMeters;
            DistanceText = SetDistanceText();

            if (_distance <= UserRangeRadius)
            {
                IsCompleted = true;
                IsUploaded = true;
                ReloadCommand();
                _geolocationService.LocationUpdated -= GeolocationServiceOnLocationUpdated;

                if (proceed)
                {
                    ProceedCommand.Execute(this);
                }
            }
        }

        /// <summary>
        /// Example: 640.7 m shows as "640 m", while 1534 m shows as "1.5 km" through the "0.#"
        /// format; no distance yet gives an empty string.
        /// </summary>
        private string SetDistanceText()
        {
            if (!_distance.HasValue)
            {
                return "";
            }

            string szt;
            if (_distance < 0)
            {
                return "";
            }
            else
            {
                szt = $"{(int)_distance.Value} m";
            }

            if (_distance >= 1_000)
            {
                szt = $"{(_distance / 1_000d):0.#} km";
            }

            return UserInterface.CommandGoto_Address + ": " + SelectedAddress +
                   "\n" +
                   UserInterface.CommandGoto_Distance + ": " + szt;
        }

        protected override void OnCollapsingStarted()
        {
            if (CTaskState?.Invoke() != TaskState.Started)
            {
                return;
            }

            VerifyDistance(ServicesLocation.LocationService.MostRecentLocation);
        }

        /// <summary>
        /// Unsubscribes so the geolocation service stops calling into a disposed command.
        /// </summary>
        protected override void OnDispose()
        {
            base.OnDispose();
            _geolocationService.LocationUpdated -= GeolocationServiceOnLocationUpdated;
        }

        /// <summary>
        /// Haversine great-circle distance. Example: two points 0.001 degrees of latitude apart on
        /// one meridian are about 111.3 m apart.
        /// </summary>
        private double GetDistanceInMeters(Geolocation g1, Geolocation g2)
        {
            var l1 = ToRadians(g1.Latitude);
            var l2 = ToRadians(g2.Latitude);
            var l3 = ToRadians(g2.Latitude - g1.Latitude);
            var l4 = ToRadians(g2.Longitude - g1.Longitude);

            var sq1 = Math.Sin(l3 / 2) * Math.Sin(l3 / 2);
            var sq2 = Math.Cos(l1) * Math.Cos(l2) * Math.Sin(l4 / 2) * Math.Sin(l4 / 2);
            double sq = sq1 + sq2;
            var l5 = 2 * Math.Atan2(Math.Sqrt(sq), Math.Sqrt(1 - sq));
            return EarthRadius * l5;
        }

        private double ToRadians(double angle)
        {
            const double deg2Rad = Math.PI / 180.0;
            return deg2Rad * angle;
        }
    }
}
