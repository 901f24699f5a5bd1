/*
 * Wraps one platform map marker, which is held untyped in Marker. It exposes visibility and
 * position, shows the info window, removes itself, and applies rotation and position changes for
 * the self marker.
 */
using LorviNo.Core.Data.DataStructures;

namespace LorviNo.Core.PlatformSpecific.Map
{
    public interface IMarker
    {
        object Marker { get; }
        void ChangeSelfMarkerRotation(float azimuth);
        void ChangeSelfMarkerPosition(Geolocation location);
        bool Visible { get; set; }
        Geolocation Position { get; set; }
        void ShowInfoWindow();
        void RemoveSelf();
    }
}
