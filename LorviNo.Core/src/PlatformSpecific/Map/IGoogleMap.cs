/*
 * Wraps a platform map view, which IGoogleMapHandler receives through Initialize. It raises events
 * for camera stops, marker taps and plain map taps. It also gives the camera position and zoom,
 * and lets callers set padding, take a snapshot, lock interaction or create the self marker.
 */
using System;
using System.Collections.Generic;
using LorviNo.Core.Data.DataStructures;

namespace LorviNo.Core.PlatformSpecific.Map
{
  public interface IGoogleMap
  {
    event EventHandler<float> OnCameraStopMoving;
    event EventHandler<IMarker> MarkerClick;
    event EventHandler MapClick;
    Geolocation Camera { get; }
    float CurrentZoom { get; }

    IMarker CreateSelfPositionMarker(Geolocation location);

    void SetPadding(int i, int i1, int i2, int bottomPadding);

    void Snapshot(object snapshotReadyCallback);

    void MapInteraction(bool enabled);

    /// <summary>
    /// Both animation calls default to zoom 17.5. The single-point call also defaults to no camera
    /// tracking and no completion callback.
    /// </summary>
    void AnimateToGeolocation(Geolocation location, float zoom = 17.5f, bool isCameraTracking = false, Action onFinished = null);
    void AnimateToGeolocationList(IList<Geolocation> location,float zoom = 17.5f, Action onFinished=null);
  }
}
