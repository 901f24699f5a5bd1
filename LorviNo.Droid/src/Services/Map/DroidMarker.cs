/*
 * Wraps a native map marker for the shared IMarker interface. The rotation and position helpers
 * return silently when the wrapped marker is null, as happens when DroidGoogleMap had no map to
 * create it on. The Visible and Position properties, ShowInfoWindow and RemoveSelf use the marker
 * directly.
 */
using Android.Gms.Maps.Model;
using LorviNo.Core.Data.DataStructures;
using LorviNo.Core.PlatformSpecific.Map;
using LorviNo.Droid.Extensions;
using LorviNo.Droid.Extensions.Views;

namespace LorviNo.Droid.Services.Map
{
    public class DroidMarker : IMarker
    {
        private readonly Marker _marker;

        public DroidMarker(Marker marker)
        {
            _marker = marker;
        }

        /// <summary>
        /// Exposes the native marker, or null, as object.
        /// </summary>
        public object Marker => _marker;

        public void ChangeSelfMarkerRotation(float azimuth)
        {
            if (_marker == null)
                return;
            
            _marker.Rotation = azimuth;
        }

        public void ChangeSelfMarkerPosition(Geolocation location)
        {
            if (_marker == null)
                return;

            _marker.Position = location.ToLatLng();
        }

        public bool Visible
        {
            get => _marker.Visible;
            set => _marker.Visible = value;
        }

        public Geolocation Position
        {
            get => _marker.Position.ToGeolocation();
            set => _marker.Position = new LatLng(value.Latitude, value.Longitude);
        }

        public void ShowInfoWindow()
        {
            _marker.ShowInfoWindow();
        }

        public void RemoveSelf()
        {
            _marker.Remove();
        }
    }
}
