/*
 * Wraps an Android Google Maps instance behind the shared map interfaces. The constructor
 * subscribes to the native camera-change, map-click and marker-click events, and the private
 * handlers re-raise them as this class's own events, with markers wrapped in DroidMarker. The
 * class also keeps one accuracy circle: the first location update creates it, later updates move
 * and resize it, and a task state recolors it. Reset drops the reference so that the next update
 * builds a new circle. Camera animations, gesture changes and circle creation are posted to the
 * current top activity's UI thread.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Android.Gms.Maps;
using Android.Gms.Maps.Model;
using Microsoft.AppCenter.Crashes;
using LorviNo.Core.Data.DataStructures;
using LorviNo.Core.Data.Models;
using LorviNo.Core.PlatformSpecific.Map;
using LorviNo.Droid.Common.Utilities;
using LorviNo.Droid.Converters.Tasks;
using LorviNo.Droid.Extensions;
using LorviNo.Droid.Extensions.Views;
using MvvmCross.Platforms.Android;
using Color = Android.Graphics.Color;

namespace LorviNo.Droid.Services.Map
{
    public class DroidGoogleMap : IGoogleMap, IAccuracyCircle
    {
        private readonly TaskStateToAlphaColorConverter _taskStateToAlphaColorConverter = new TaskStateToAlphaColorConverter();
        /// <summary>
        /// Null until the UI-thread action posted by the first UpdateSelfAccuracy call has run, and
        /// null again after Reset.
        /// </summary>
        private Circle _accuracyCircle;
        private readonly IMvxAndroidCurrentTopActivity _androidCurrentTopActivity;
        private readonly GoogleMap _googleMap;
        private const float DefaultZoom = 17.5f;

        /// <summary>
        /// Getter-only, so it keeps DefaultZoom; zoom changes reach callers only through
        /// OnCameraStopMoving.
        /// </summary>
        public float CurrentZoom { get; } = DefaultZoom;

        public DroidGoogleMap(IMvxAndroidCurrentTopActivity androidCurrentTopActivity, GoogleMap googleMap)
        {
            _androidCurrentTopActivity = androidCurrentTopActivity;
            _googleMap = googleMap;

            _googleMap.CameraChange += GoogleMapOnCameraChange;
            _googleMap.MapClick += GoogleMapOnMapClick;
            _googleMap.MarkerClick += GoogleMapOnMarkerClick;
        }

        /// <summary>
        /// The events start with empty handlers, so the forwarding handlers can call Invoke without
        /// a null check even when no one has subscribed.
        /// </summary>
        public event EventHandler<float> OnCameraStopMoving = (_, __) => { };
        public event EventHandler<IMarker> MarkerClick = (_, __) => { };
        public event EventHandler MapClick = (_, __) => { };

        public void UpdateSelfAccuracy(Geolocation location)
        {
            // An existing circle is updated in place on the calling thread; otherwise a new one is
            // built and added on the UI thread.
            if (_accuracyCircle != null)
            {
                _accuracyCircle.Center = location.ToLatLng();
                // A negative precision is clamped to 0. For example, -1 gives radius 0, and 12.5
                // stays 12.5 meters.
                _accuracyCircle.Radius = location.PrecisionInMeters >= 0 ? location.PrecisionInMeters : 0;
                return;
            }

            CircleOptions circleOptions = new CircleOptions();
            circleOptions.InvokeCenter(location.ToLatLng());
            // As in the update path, a negative precision is clamped to 0.
            circleOptions.InvokeRadius(location.PrecisionInMeters >= 0 ? location.PrecisionInMeters : 0);
            // A stroke width of 0 draws the fill only.
            circleOptions.InvokeStrokeWidth(0);
            circleOptions.InvokeFillColor(419471854);

            // The field is assigned only when the posted action runs, so until then
            // _accuracyCircle stays null and recoloring does nothing.
            _androidCurrentTopActivity.Activity.RunOnUiThread(() => _accuracyCircle = _googleMap?.AddCircle(circleOptions));
        }

        public void ChangeFillColorOfAccuracyCircle(TaskState taskState)
        {
            // The converter's result is cast to Android Color and applied on the UI thread as an
            // ARGB int.
            Color color = (Color)_taskStateToAlphaColorConverter.Convert(taskState, typeof(Color), null, CultureInfo.InvariantCulture);

            if (_accuracyCircle == null)
                return;

            _androidCurrentTopActivity.Activity.RunOnUiThread(() => _accuracyCircle.FillColor = color.ToArgb());
        }

        public void Reset()
        {
            _accuracyCircle = null;
        }

        /// <summary>
        /// Reads the native camera target on each access and builds a new Geolocation from it.
        /// </summary>
        public Geolocation Camera => new Geolocation(_googleMap.CameraPosition.Target.Latitude, _googleMap.CameraPosition.Target.Longitude);

        public IMarker CreateSelfPositionMarker(Geolocation location)
        {
            GoogleMap map = _googleMap;
            Marker marker;

            // With no map, a DroidMarker that wraps null is returned, and its rotation and
            // position helpers then return without doing anything.
            if (map == null)
            {
                marker = null;
            }
            else
            {
                marker = map.CreateSelfPositionMarker(location);
            }

            return new DroidMarker(marker);
        }

        public void SetPadding(int i, int i1, int i2, int bottomPadding)
        {
            // Only bottomPadding reaches the map; the other three sides are always set to 0.
            _googleMap?.SetPadding(0, 0, 0, bottomPadding);
        }

        public void Snapshot(object snapshotReadyCallback)
        {
            // The callback arrives as object and is cast with as, so a value of any other type is
            // passed on as null.
            _googleMap?.Snapshot(snapshotReadyCallback as GoogleMap.ISnapshotReadyCallback);
        }

        public void MapInteraction(bool enabled)
        {
            _androidCurrentTopActivity.Activity.RunOnUiThread(() =>
            {
                // Tilt and rotate are switched off after all gestures are set, so enabled=true
                // leaves only the remaining gestures, such as pan and zoom, active.
                _googleMap.UiSettings.SetAllGesturesEnabled(enabled);
                _googleMap.UiSettings.TiltGesturesEnabled = false;
                _googleMap.UiSettings.RotateGesturesEnabled = false;
            });
        }

        public void AnimateToGeolocation(Geolocation location, float zoom = DefaultZoom, bool isCameraTracking = false, Action onFinished = null)
        {
            // The camera centers on the location at the given zoom, which is 17.5 unless the
            // caller passes another value.
            CameraUpdate currentPosition = CameraUpdateFactory.NewLatLngZoom(new LatLng(location.Latitude, location.Longitude), zoom);
            AnimateCamera(currentPosition, onFinished);
        }

        public void AnimateToGeolocationList(IList<Geolocation> location, float zoom = DefaultZoom, Action onFinished = null)
        {
            LatLngBounds.Builder builder = new LatLngBounds.Builder();

            foreach (Geolocation loc in location)
            {
                builder.Include(loc.ToLatLng());
            }

            // The bounds cover every listed point, with 200 pixels of padding.
            // LatLngBounds.Builder.Build throws on an empty list, and that call sits outside
            // AnimateCamera's try.
            CameraUpdate cameraUpdate = CameraUpdateFactory.NewLatLngBounds(builder.Build(), 200);
            AnimateCamera(cameraUpdate, onFinished);
        }

        private void GoogleMapOnMarkerClick(object sender, GoogleMap.MarkerClickEventArgs e)
        {
            MarkerClick.Invoke(_googleMap, new DroidMarker(e.Marker));
        }

        private void GoogleMapOnMapClick(object sender, GoogleMap.MapClickEventArgs e)
        {
            MapClick.Invoke(_googleMap, e);
        }

        private void GoogleMapOnCameraChange(object sender, GoogleMap.CameraChangeEventArgs e)
        {
            // Forwards the zoom of the new camera position; the sender is the native map, not this
            // wrapper.
            OnCameraStopMoving.Invoke(_googleMap, e.Position.Zoom);
        }

        private void AnimateCamera(CameraUpdate currentPosition, Action onFinished)
        {
            try
            {
                // The try covers only posting to the UI thread. Exceptions thrown later inside the
                // posted action are not caught here. onFinished may be null.
                _androidCurrentTopActivity.Activity.RunOnUiThread(() => _googleMap.AnimateCamera(currentPosition, new GoogleMapOnFinishedCallback(onFinished)));
            }
            catch (Exception e)
            {
                // Errors are reported to App Center crash tracking and are not rethrown.
                Crashes.TrackError(e);
            }
        }
    }
}
