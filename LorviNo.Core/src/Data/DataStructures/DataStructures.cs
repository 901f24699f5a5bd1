/*
 * Plain data that the app passes between services and views: map points with a great-circle
 * distance, and payloads for timed popups, sidebar messages and the abandon question. Geolocation
 * equality and hashing use only latitude and longitude. So a task location and a device position
 * at the same coordinates compare equal, whatever their ids, names or precision.
 */
using System;
using System.Globalization;
using LorviNo.Core.Data.Models;

namespace LorviNo.Core.Data.DataStructures
{
    /// <summary>
    /// A point on the map: a task location (with its id, name, address, radius and state) or a
    /// position of the device (with its accuracy in meters).
    /// </summary>
    public class Geolocation
    {
        /// <summary>
        /// The mean earth radius that DistanceTo multiplies the central angle by, so distances
        /// scale linearly with it.
        /// </summary>
        private const double EarthRadiusInMeters = 6371000;

        /// <summary>
        /// One shared instance made by the parameterless constructor, with both coordinates 0. It
        /// equals any Geolocation at 0,0, and since its properties are settable, a change to it
        /// shows wherever it is used.
        /// </summary>
        public static readonly Geolocation NullLocation = new Geolocation();

        public Geolocation()
        {
        }

        public Geolocation(double latitude, double longitude)
        {
            Latitude = latitude;
            Longitude = longitude;
        }

        /// <summary>
        /// Decimal coordinates and radius are cast to double, the type DistanceTo works with.
        /// </summary>
        public Geolocation(int id, string name, string address, decimal latitude, decimal longitude, decimal radius,
            string avatarUrl, string locationGroupName, TaskState taskLocationState)
            : this((double) latitude, (double) longitude)
        {
            Id = id;
            Name = name;
            Address = address;
            Radius = (double) radius;
            AvatarUrl = avatarUrl;
            LocationGroupName = locationGroupName;
            TaskLocationState = taskLocationState;
        }

        /// <summary>
        /// From coordinates written with a dot as the decimal separator.
        /// </summary>
        public static Geolocation CreateFromStringData(string latitude, string longitude, double precisionInMeters)
        {
            // InvariantCulture makes "52.5" parse as 52.5 on any device culture. With the
            // invariant culture a comma is a thousands separator, so "52,5" parses as 525. Text
            // that is not a number throws FormatException.
            return new Geolocation(double.Parse(latitude, CultureInfo.InvariantCulture), double.Parse(longitude, CultureInfo.InvariantCulture))
            {
                PrecisionInMeters = precisionInMeters
            };
        }

        public int Id { get; set; }
        public string Name { get; set; }
        public string Address { get; set; }
        public double Latitude { get; set; }
        public double Longitude { get; set; }
        public double Radius { get; set; }
        public string AvatarUrl { get; set; }
        public string LocationGroupName { get; set; }
        public TaskState TaskLocationState { get; set; }
        /// <summary>
        /// Set here only by CreateFromStringData; the other constructors leave it 0.
        /// </summary>
        public double PrecisionInMeters { get; set; }

        /// <summary>
        /// Great-circle distance in meters.
        /// </summary>
        public double DistanceTo(Geolocation other)
        {
            // Haversine formula: a is the square of half the chord length between the points, and
            // 2·atan2(√a, √(1−a)) is their central angle in radians. Example: two points on the
            // same meridian one degree apart give dLat ≈ 0.0174533 and a distance of about 111,195
            // m.
            var dLat = ToRadians(other.Latitude - Latitude);
            var dLon = ToRadians(other.Longitude - Longitude);
            var a = Math.Sin(dLat / 2) * Math.Sin(dLat / 2) +
                    Math.Cos(ToRadians(Latitude)) * Math.Cos(ToRadians(other.Latitude)) * Math.Sin(dLon / 2) * Math.Sin(dLon / 2);
            // Using atan2 with √a and √(1−a) gives the angle from both parts of the ratio, rather
            // than from an arcsine of √a alone.
            return EarthRadiusInMeters * 2 * Math.Atan2(Math.Sqrt(a), Math.Sqrt(1 - a));
        }

        public override bool Equals(object obj)
        {
            // Exact double comparison, so 52.5 and 52.5000001 are not equal. The parameterless
            // pattern match also returns false for null.
            return obj is Geolocation other && other.Latitude.Equals(Latitude) && other.Longitude.Equals(Longitude);
        }

        public override int GetHashCode()
        {
            // Built from the same two fields as Equals, so equal points always hash alike.
            return HashCode.Combine(Latitude, Longitude);
        }

        private static double ToRadians(double degrees) => degrees * Math.PI / 180;
    }

    /// <summary>
    /// How long a popup or animation stays, in milliseconds.
    /// </summary>
    public class DurationPresentationData
    {
        /// <summary>
        /// The value is kept as given; the constructor neither checks it nor converts its unit.
        /// </summary>
        public DurationPresentationData(int duration)
        {
            Duration = duration;
        }

        public int Duration { get; }
    }

    /// <summary>
    /// What a sidebar message shows: title, message, points, how long, its kind, an optional action.
    /// </summary>
    public class SidebarPresentationData
    {
        public string Title { get; set; }
        public string Message { get; set; }
        public int Points { get; set; }
        public int Duration { get; set; }
        public SidebarType SidebarType { get; set; }
        public string ActionButtonTitle { get; set; }
        /// <summary>
        /// Optional action for the sidebar, shown with ActionButtonTitle; it may be null.
        /// </summary>
        public Action ActionToInvoke { get; set; }
        public bool Wider { get; set; }
    }

    public class PopupPresentationData
    {
        public string Title { get; set; }
        public string Message { get; set; }
    }

    /// <summary>
    /// The abandon (or cancel reservation) question for a task at a location.
    /// </summary>
    public class AbandonPopupPresentationData
    {
        public string Title { get; set; }
        public string Message { get; set; }
        /// <summary>
        /// TaskId and TaskStartedLocationId identify which task at which location the answer
        /// applies to.
        /// </summary>
        public int TaskId { get; set; }
        public int TaskStartedLocationId { get; set; }
        /// <summary>
        /// When true, the question concerns cancelling a reservation rather than abandoning the
        /// task.
        /// </summary>
        public bool CancelReservation { get; set; }
    }

    public enum SidebarType
    {
        /// <summary>
        /// First member, so it is the value of a SidebarType property that was never set.
        /// </summary>
        None,
        Default,
        Cars,
        Driver,
        Drivers,
        Empty,
        Error,
        FullWidth,
        Info,
        InfoSupport,
        License,
        Message,
        Notification,
        Notifications,
        PostError,
        RecentAddresses,
        Settings,
        Success,
        SystemMessage,
        Task,
        Wallet,
        Warning
    }
}
