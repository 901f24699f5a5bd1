/*
 * Converts between Geolocation and map LatLng, and compares them axis by axis.
 */
using System;
using Android.Gms.Maps.Model;
using LorviNo.Core.Data.DataStructures;

namespace LorviNo.Droid.Extensions
{
    public static class GeolocationExtensions
    {
        public static LatLng ToLatLng(this Geolocation location) => new LatLng(location.Latitude, location.Longitude);

        /// <summary>
        /// Latitude and longitude must each differ by at most tolerance degrees; the default of 0
        /// demands exact equality.
        /// </summary>
        public static bool SameAsLatLng(this Geolocation location, LatLng position, double tolerance = 0) => Math.Abs(location.Latitude - position.Latitude) <= tolerance && Math.Abs(location.Longitude - position.Longitude) <= tolerance;
    }
}
