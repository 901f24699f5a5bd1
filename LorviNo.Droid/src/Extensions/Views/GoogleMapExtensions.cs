/*
 * Map helpers that convert a LatLng back to Geolocation and place a self-position marker centered
 * on a location.
 */
using Android.Gms.Maps;
using Android.Gms.Maps.Model;
using LorviNo.Core.Data.DataStructures;
using LorviNo.Droid.Common.Views;
using LorviNo.Droid.Extensions;
using LatLng = Android.Gms.Maps.Model.LatLng;

namespace LorviNo.Droid.Extensions.Views
{
    public static class GoogleMapExtensions
    {
        private static TaskRegionCenterMarker _view;
        private static BitmapDescriptor _selfMarkerBitmapDescriptor;

        public static Geolocation ToGeolocation(this LatLng latlng) => new Geolocation(latlng.Latitude, latlng.Longitude);

        public static Marker CreateSelfPositionMarker(this GoogleMap googleMap, Geolocation location)
        {
            var markerOptions = new MarkerOptions();
            // The descriptor is rebuilt from the drawable on every call and stored in a static
            // field shared by all callers.
            _selfMarkerBitmapDescriptor = BitmapDescriptorFactory.FromResource(Resource.Drawable.self_position_geology);

            markerOptions.SetPosition(location?.ToLatLng());
            markerOptions.SetIcon(_selfMarkerBitmapDescriptor);
            // With a null map no marker is added and null is returned.
            var marker = googleMap?.AddMarker(markerOptions);
            // Anchoring at 0.5, 0.5 centers the icon on the position instead of placing its bottom
            // edge there.
            marker?.SetAnchor(0.5f, 0.5f);

            return marker;
        }
    }
}
