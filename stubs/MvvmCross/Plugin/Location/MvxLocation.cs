// Stand-in for MvvmCross's Location plugin (MvxGeoLocation, MvxCoordinates, MvxLocationOptions,
// MvxLocationError and their enums): the position data and options a location watcher uses.
using System;

namespace MvvmCross.Plugin.Location
{
    public class MvxCoordinates
    {
        public double Latitude { get; set; }

        public double Longitude { get; set; }

        public double? Altitude { get; set; }

        public double? Accuracy { get; set; }

        public double? AltitudeAccuracy { get; set; }

        public double? Heading { get; set; }

        public double? Speed { get; set; }
    }

    public class MvxGeoLocation
    {
        public MvxGeoLocation()
        {
            Coordinates = new MvxCoordinates();
        }

        public MvxCoordinates Coordinates { get; set; }

        public DateTimeOffset Timestamp { get; set; }
    }

    public enum MvxLocationAccuracy
    {
        Fine,
        Coarse
    }

    public enum MvxLocationTrackingMode
    {
        Foreground,
        Background
    }

    public class MvxLocationOptions
    {
        public MvxLocationAccuracy Accuracy { get; set; } = MvxLocationAccuracy.Fine;

        public TimeSpan TimeBetweenUpdates { get; set; } = TimeSpan.Zero;

        public int MovementThresholdInM { get; set; }

        public MvxLocationTrackingMode TrackingMode { get; set; } = MvxLocationTrackingMode.Foreground;
    }

    public enum MvxLocationErrorCode
    {
        ServiceUnavailable,
        PermissionDenied,
        PositionUnavailable,
        Timeout
    }

    public class MvxLocationError
    {
        public MvxLocationError(MvxLocationErrorCode code)
        {
            Code = code;
        }

        public MvxLocationErrorCode Code { get; }

        public override string ToString()
        {
            return Code.ToString();
        }
    }
}
