// Stand-in for Play Services maps (Android.Gms.Maps): a map that keeps its markers, circles,
// camera and settings, moves its camera when asked (telling its camera listeners), and raises
// marker and map clicks when tapped; the map fragment hands it out once its view exists. Nothing
// is drawn.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Gms.Maps.Model;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Views;

namespace Android.Gms.Maps
{
    public interface IOnMapReadyCallback : IJavaObject
    {
        void OnMapReady(GoogleMap googleMap);
    }

    public static class MapsInitializer
    {
        /// <summary>
        /// Always reports success as 0 and loads nothing.
        /// </summary>
        public static int Initialize(Context context) => 0;
    }

    public class SupportMapFragment : AndroidX.Fragment.App.Fragment
    {
        private GoogleMap _map;
        private readonly List<IOnMapReadyCallback> _waiting = new List<IOnMapReadyCallback>();

        public static SupportMapFragment NewInstance() => new SupportMapFragment();

        /// <summary>
        /// The options are ignored; the library applies them to the new map.
        /// </summary>
        public static SupportMapFragment NewInstance(GoogleMapOptions options) => new SupportMapFragment();

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = new MapView(Activity);
            _map = view.Map;
            return view;
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
            foreach (var callback in _waiting.ToList())
            {
                callback.OnMapReady(_map);
            }
            _waiting.Clear();
        }

        public void GetMapAsync(IOnMapReadyCallback callback)
        {
            if (_map != null)
            {
                new Handler(Looper.MainLooper).Post(() => callback.OnMapReady(_map));
            }
            else
            {
                _waiting.Add(callback);
            }
        }
    }

    public class MapView : Android.Widget.FrameLayout
    {
        public MapView(Context context)
            : base(context)
        {
            Map = new GoogleMap(this);
        }

        public MapView(Context context, Android.Util.IAttributeSet attrs)
            : base(context, attrs)
        {
            Map = new GoogleMap(this);
        }

        /// <summary>The map this view shows.</summary>
        public GoogleMap Map { get; }

        public void GetMapAsync(IOnMapReadyCallback callback) => new Handler(Looper.MainLooper).Post(() => callback.OnMapReady(Map));

        /// <summary>
        /// These lifecycle calls do nothing; the library's view needs them forwarded before it
        /// shows its map and later releases it.
        /// </summary>
        public void OnCreate(Bundle savedInstanceState)
        {
        }

        public void OnResume()
        {
        }

        public void OnPause()
        {
        }

        public void OnDestroy()
        {
        }

        public void OnLowMemory()
        {
        }
    }

    public class GoogleMapOptions : Java.Lang.Object
    {
    }

    public class CameraUpdate : Java.Lang.Object
    {
        internal CameraUpdate(Func<CameraPosition, CameraPosition> apply)
        {
            Apply = apply;
        }

        internal Func<CameraPosition, CameraPosition> Apply { get; }
    }

    public static class CameraUpdateFactory
    {
        public static CameraUpdate NewLatLng(LatLng latLng) => new CameraUpdate(p => new CameraPosition(latLng, p.Zoom, p.Tilt, p.Bearing));

        public static CameraUpdate NewLatLngZoom(LatLng latLng, float zoom) => new CameraUpdate(p => new CameraPosition(latLng, zoom, p.Tilt, p.Bearing));

        public static CameraUpdate NewCameraPosition(CameraPosition cameraPosition) => new CameraUpdate(p => cameraPosition);

        /// <summary>
        /// ZoomTo, ZoomIn and ZoomOut do not clamp the zoom here; the library keeps it between the
        /// map's minimum and maximum levels.
        /// </summary>
        public static CameraUpdate ZoomTo(float zoom) => new CameraUpdate(p => new CameraPosition(p.Target, zoom, p.Tilt, p.Bearing));

        public static CameraUpdate ZoomIn() => new CameraUpdate(p => new CameraPosition(p.Target, p.Zoom + 1, p.Tilt, p.Bearing));

        public static CameraUpdate ZoomOut() => new CameraUpdate(p => new CameraPosition(p.Target, p.Zoom - 1, p.Tilt, p.Bearing));

        /// <summary>Centres the bounds and picks the largest zoom at which they fit a 1080-pixel-wide view.</summary>
        public static CameraUpdate NewLatLngBounds(LatLngBounds bounds, int padding)
            => new CameraUpdate(p =>
            {
                // Uses a fixed 1080-pixel width and treats degrees of latitude like degrees of
                // longitude, rather than the map's own size and Mercator scale; with this overload
                // the library throws if the map has not been laid out yet.
                var span = Math.Max(bounds.Northeast.Longitude - bounds.Southwest.Longitude, bounds.Northeast.Latitude - bounds.Southwest.Latitude);
                var zoom = span <= 0 ? 21f : (float)Math.Min(21, Math.Log(360.0 * (1080 - 2 * padding) / 256 / span, 2));
                return new CameraPosition(bounds.Center, zoom, p.Tilt, p.Bearing);
            });
    }

    public class UiSettings : Java.Lang.Object
    {
        public bool ZoomControlsEnabled { get; set; }

        public bool CompassEnabled { get; set; } = true;

        public bool MyLocationButtonEnabled { get; set; } = true;

        public bool ScrollGesturesEnabled { get; set; } = true;

        public bool ZoomGesturesEnabled { get; set; } = true;

        public bool TiltGesturesEnabled { get; set; } = true;

        public bool RotateGesturesEnabled { get; set; } = true;

        public bool MapToolbarEnabled { get; set; } = true;

        /// <summary>
        /// False by default here; the library enables the indoor level picker by default.
        /// </summary>
        public bool IndoorLevelPickerEnabled { get; set; }

        public void SetAllGesturesEnabled(bool enabled)
        {
            ScrollGesturesEnabled = enabled;
            ZoomGesturesEnabled = enabled;
            TiltGesturesEnabled = enabled;
            RotateGesturesEnabled = enabled;
        }
    }

    /// <summary>Screen projection of a 1080x1920 view on the Web Mercator world at the camera's zoom.</summary>
    public class Projection : Java.Lang.Object
    {
        private readonly GoogleMap _map;

        internal Projection(GoogleMap map)
        {
            _map = map;
        }

        private double WorldSize => 256 * Math.Pow(2, _map.CameraPosition.Zoom);

        private (double X, double Y) ToWorld(LatLng p)
        {
            var sin = Math.Sin(p.Latitude * Math.PI / 180);
            return ((p.Longitude + 180) / 360 * WorldSize, (0.5 - Math.Log((1 + sin) / (1 - sin)) / (4 * Math.PI)) * WorldSize);
        }

        private LatLng FromWorld(double x, double y)
        {
            var lng = x / WorldSize * 360 - 180;
            var n = Math.PI - 2 * Math.PI * y / WorldSize;
            return new LatLng(180 / Math.PI * Math.Atan(0.5 * (Math.Exp(n) - Math.Exp(-n))), lng);
        }

        /// <summary>
        /// Ignores tilt, bearing and padding, which the library's projection takes into account.
        /// </summary>
        public Point ToScreenLocation(LatLng location)
        {
            var center = ToWorld(_map.CameraPosition.Target);
            var point = ToWorld(location);
            return new Point((int)(point.X - center.X + _map.ViewWidth / 2.0), (int)(point.Y - center.Y + _map.ViewHeight / 2.0));
        }

        public LatLng FromScreenLocation(Point point)
        {
            var center = ToWorld(_map.CameraPosition.Target);
            return FromWorld(point.X - _map.ViewWidth / 2.0 + center.X, point.Y - _map.ViewHeight / 2.0 + center.Y);
        }

        public VisibleRegion VisibleRegion
        {
            get
            {
                var nearLeft = FromScreenLocation(new Point(0, _map.ViewHeight));
                var farRight = FromScreenLocation(new Point(_map.ViewWidth, 0));
                var bounds = new LatLngBounds(nearLeft, farRight);
                return new VisibleRegion(nearLeft, new LatLng(nearLeft.Latitude, farRight.Longitude), new LatLng(farRight.Latitude, nearLeft.Longitude), farRight, bounds);
            }
        }
    }

    /// <summary>A map: its markers, circles and camera, and the listeners and events the app sets.</summary>
    public sealed class GoogleMap : Java.Lang.Object
    {
        public const int MapTypeNormal = 1;
        public const int MapTypeSatellite = 2;
        public const int MapTypeTerrain = 3;
        public const int MapTypeHybrid = 4;

        private readonly List<Marker> _markers = new List<Marker>();
        private readonly List<Circle> _circles = new List<Circle>();
        private IOnCameraIdleListener _cameraIdleListener;
        private IOnMarkerClickListener _markerClickListener;
        private IOnMapClickListener _mapClickListener;
        private IOnInfoWindowClickListener _infoWindowClickListener;
        private IOnCameraMoveListener _cameraMoveListener;

        internal GoogleMap(View view)
        {
            View = view;
            Projection = new Projection(this);
        }

        internal View View { get; }

        internal int ViewWidth => View.Width > 0 ? View.Width : 1080;

        internal int ViewHeight => View.Height > 0 ? View.Height : 1920;

        public CameraPosition CameraPosition { get; private set; } = new CameraPosition(new LatLng(0, 0), 2f, 0, 0);

        public UiSettings UiSettings { get; } = new UiSettings();

        public Projection Projection { get; }

        public int MapType { get; set; } = MapTypeNormal;

        public bool MyLocationEnabled { get; set; }

        public bool TrafficEnabled { get; set; }

        public bool BuildingsEnabled { get; set; }

        /// <summary>
        /// Fixed here; the library's maximum depends on the map type and the area shown.
        /// </summary>
        public float MaxZoomLevel => 21f;

        public float MinZoomLevel => 2f;

        public IInfoWindowAdapter InfoWindowAdapter { get; private set; }

        public (int Left, int Top, int Right, int Bottom) Padding { get; private set; }

        /// <summary>The markers on the map, in the order they were added.</summary>
        public IReadOnlyList<Marker> Markers => _markers.ToList();

        public IReadOnlyList<Circle> Circles => _circles.ToList();

        public event EventHandler<CameraChangeEventArgs> CameraChange;

        public event EventHandler CameraIdle;

        public event EventHandler<MapClickEventArgs> MapClick;

        public event EventHandler<MarkerClickEventArgs> MarkerClick;

        public event EventHandler<InfoWindowClickEventArgs> InfoWindowClick;

        public Marker AddMarker(MarkerOptions options)
        {
            var marker = new Marker(this, options);
            _markers.Add(marker);
            return marker;
        }

        internal void RemoveMarker(Marker marker) => _markers.Remove(marker);

        public Circle AddCircle(CircleOptions options)
        {
            var circle = new Circle(this, options);
            _circles.Add(circle);
            return circle;
        }

        internal void RemoveCircle(Circle circle) => _circles.Remove(circle);

        public void Clear()
        {
            _markers.Clear();
            _circles.Clear();
        }

        public void MoveCamera(CameraUpdate update) => ChangeCamera(update, null);

        public void AnimateCamera(CameraUpdate update) => ChangeCamera(update, null);

        public void AnimateCamera(CameraUpdate update, ICancelableCallback callback) => ChangeCamera(update, callback);

        /// <summary>
        /// The duration is ignored; the move is applied at once.
        /// </summary>
        public void AnimateCamera(CameraUpdate update, int durationMs, ICancelableCallback callback) => ChangeCamera(update, callback);

        /// <summary>Moves the camera and tells the camera listeners, as a finished move does.</summary>
        private void ChangeCamera(CameraUpdate update, ICancelableCallback callback)
        {
            // Applies the update at once and calls the move listener, the callback's OnFinish and
            // the idle listener before returning; the library animates the move and calls them
            // later on the main thread.
            CameraPosition = update.Apply(CameraPosition);
            _cameraMoveListener?.OnCameraMove();
            CameraChange?.Invoke(this, new CameraChangeEventArgs(CameraPosition));
            callback?.OnFinish();
            _cameraIdleListener?.OnCameraIdle();
            CameraIdle?.Invoke(this, EventArgs.Empty);
        }

        public void StopAnimation()
        {
        }

        public void SetPadding(int left, int top, int right, int bottom) => Padding = (left, top, right, bottom);

        public void SetOnCameraIdleListener(IOnCameraIdleListener listener) => _cameraIdleListener = listener;

        public void SetOnCameraMoveListener(IOnCameraMoveListener listener) => _cameraMoveListener = listener;

        public void SetOnMarkerClickListener(IOnMarkerClickListener listener) => _markerClickListener = listener;

        public void SetOnMapClickListener(IOnMapClickListener listener) => _mapClickListener = listener;

        public void SetOnInfoWindowClickListener(IOnInfoWindowClickListener listener) => _infoWindowClickListener = listener;

        public void SetInfoWindowAdapter(IInfoWindowAdapter adapter) => InfoWindowAdapter = adapter;

        /// <summary>
        /// Always returns true and applies nothing; the library returns false when the style cannot
        /// be parsed.
        /// </summary>
        public bool SetMapStyle(MapStyleOptions style) => true;

        /// <summary>A snapshot: an empty bitmap the size of the map's view.</summary>
        public void Snapshot(ISnapshotReadyCallback callback) => callback?.OnSnapshotReady(Bitmap.CreateBitmap(ViewWidth, ViewHeight, Bitmap.Config.Argb8888));

        /// <summary>A tap on a marker: the listener or handlers may take it; else its info window shows and the camera centres on it.</summary>
        public void PerformMarkerClick(Marker marker)
        {
            if (_markerClickListener != null && _markerClickListener.OnMarkerClick(marker))
            {
                return;
            }
            if (MarkerClick != null)
            {
                var args = new MarkerClickEventArgs(true, marker);
                MarkerClick(this, args);
                if (args.Handled)
                {
                    return;
                }
            }
            marker.ShowInfoWindow();
            MoveCamera(CameraUpdateFactory.NewLatLng(marker.Position));
        }

        /// <summary>A tap on the map where no marker is.</summary>
        public void PerformMapClick(LatLng point)
        {
            foreach (var marker in _markers.Where(m => m.IsInfoWindowShown).ToList())
            {
                marker.HideInfoWindow();
            }
            _mapClickListener?.OnMapClick(point);
            MapClick?.Invoke(this, new MapClickEventArgs(point));
        }

        public void PerformInfoWindowClick(Marker marker)
        {
            _infoWindowClickListener?.OnInfoWindowClick(marker);
            InfoWindowClick?.Invoke(this, new InfoWindowClickEventArgs(marker));
        }

        public interface ICancelableCallback : IJavaObject
        {
            void OnCancel();

            void OnFinish();
        }

        public interface ISnapshotReadyCallback : IJavaObject
        {
            void OnSnapshotReady(Bitmap snapshot);
        }

        public interface IOnCameraIdleListener : IJavaObject
        {
            void OnCameraIdle();
        }

        public interface IOnCameraMoveListener : IJavaObject
        {
            void OnCameraMove();
        }

        public interface IOnMarkerClickListener : IJavaObject
        {
            bool OnMarkerClick(Marker marker);
        }

        public interface IOnMapClickListener : IJavaObject
        {
            void OnMapClick(LatLng point);
        }

        public interface IOnInfoWindowClickListener : IJavaObject
        {
            void OnInfoWindowClick(Marker marker);
        }

        public interface IInfoWindowAdapter : IJavaObject
        {
            View GetInfoContents(Marker marker);

            View GetInfoWindow(Marker marker);
        }

        public class CameraChangeEventArgs : EventArgs
        {
            public CameraChangeEventArgs(CameraPosition position)
            {
                Position = position;
            }

            public CameraPosition Position { get; }
        }

        public class MapClickEventArgs : EventArgs
        {
            public MapClickEventArgs(LatLng point)
            {
                Point = point;
            }

            public LatLng Point { get; }
        }

        public class MarkerClickEventArgs : EventArgs
        {
            public MarkerClickEventArgs(bool handled, Marker marker)
            {
                Handled = handled;
                Marker = marker;
            }

            public bool Handled { get; set; }

            public Marker Marker { get; }
        }

        public class InfoWindowClickEventArgs : EventArgs
        {
            public InfoWindowClickEventArgs(Marker marker)
            {
                Marker = marker;
            }

            public Marker Marker { get; }
        }
    }
}
