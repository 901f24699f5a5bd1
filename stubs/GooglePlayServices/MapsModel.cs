// Stand-in for Play Services maps' model classes (Android.Gms.Maps.Model): positions, bounds,
// camera positions, markers, circles and their options, icons. A marker keeps its state on the
// map that added it; nothing is drawn.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Runtime;
using System.Collections.Generic;

[assembly: JavaStandInAssembly]

namespace Android.Gms.Maps.Model
{
    [Register("com/google/android/gms/maps/model/LatLng", DoNotGenerateAcw = true)]
    public sealed class LatLng : Java.Lang.Object
    {
        public LatLng(double latitude, double longitude)
        {
            Latitude = System.Math.Max(-90, System.Math.Min(90, latitude));
            // Longitude is kept as given in this stub, whereas Play Services wraps it into [-180,
            // 180), so 190 stays 190 here instead of becoming -170.
            Longitude = longitude;
        }

        public double Latitude { get; set; }

        public double Longitude { get; set; }

        public override bool Equals(object obj) => obj is LatLng other && other.Latitude == Latitude && other.Longitude == Longitude;

        public override int GetHashCode() => HashCode.Combine(Latitude, Longitude);

        public override string ToString() => FormattableString.Invariant($"lat/lng: ({Latitude},{Longitude})");
    }
}

namespace Android.Gms.Maps.Model
{
    public sealed class LatLngBounds : Java.Lang.Object
    {
        /// <summary>
        /// There is no check that the southwest latitude is not above the northeast one, whereas
        /// Play Services throws IllegalArgumentException for such bounds.
        /// </summary>
        public LatLngBounds(LatLng southwest, LatLng northeast)
        {
            Southwest = southwest;
            Northeast = northeast;
        }

        public LatLng Southwest { get; }

        public LatLng Northeast { get; }

        /// <summary>
        /// Center, Contains and Including treat longitude as a plain range here, whereas Play
        /// Services handles bounds that cross the 180th meridian: for southwest longitude 170 and
        /// northeast -170 this Center gives longitude 0, not the 180th meridian.
        /// </summary>
        public LatLng Center => new LatLng((Southwest.Latitude + Northeast.Latitude) / 2, (Southwest.Longitude + Northeast.Longitude) / 2);

        public bool Contains(LatLng point) => point != null
            && point.Latitude >= Southwest.Latitude && point.Latitude <= Northeast.Latitude
            && point.Longitude >= Southwest.Longitude && point.Longitude <= Northeast.Longitude;

        public LatLngBounds Including(LatLng point) => new Builder().Include(Southwest).Include(Northeast).Include(point).Build();

        public sealed class Builder : Java.Lang.Object
        {
            private readonly List<LatLng> _points = new List<LatLng>();

            public Builder Include(LatLng point)
            {
                _points.Add(point);
                return this;
            }

            public LatLngBounds Build()
            {
                if (_points.Count == 0)
                {
                    throw new Java.Lang.IllegalStateException("no included points");
                }
                return new LatLngBounds(
                    new LatLng(_points.Min(p => p.Latitude), _points.Min(p => p.Longitude)),
                    new LatLng(_points.Max(p => p.Latitude), _points.Max(p => p.Longitude)));
            }
        }
    }

    public sealed class CameraPosition : Java.Lang.Object
    {
        public CameraPosition(LatLng target, float zoom, float tilt, float bearing)
        {
            Target = target;
            Zoom = zoom;
            Tilt = tilt;
            Bearing = bearing;
        }

        public LatLng Target { get; }

        public float Zoom { get; }

        public float Tilt { get; }

        public float Bearing { get; }

        public static CameraPosition FromLatLngZoom(LatLng target, float zoom) => new CameraPosition(target, zoom, 0, 0);
    }

    public sealed class VisibleRegion : Java.Lang.Object
    {
        public VisibleRegion(LatLng nearLeft, LatLng nearRight, LatLng farLeft, LatLng farRight, LatLngBounds latLngBounds)
        {
            NearLeft = nearLeft;
            NearRight = nearRight;
            FarLeft = farLeft;
            FarRight = farRight;
            LatLngBounds = latLngBounds;
        }

        public LatLng NearLeft { get; }

        public LatLng NearRight { get; }

        public LatLng FarLeft { get; }

        public LatLng FarRight { get; }

        public LatLngBounds LatLngBounds { get; }
    }

    /// <summary>An icon: a bitmap, a drawable resource or a default marker hue.</summary>
    public sealed class BitmapDescriptor : Java.Lang.Object
    {
        internal BitmapDescriptor(string description, Android.Graphics.Bitmap bitmap)
        {
            Description = description;
            Bitmap = bitmap;
        }

        public string Description { get; }

        public Android.Graphics.Bitmap Bitmap { get; }

        public override string ToString() => Description;
    }

    public static class BitmapDescriptorFactory
    {
        public const float HueRed = 0f;
        public const float HueAzure = 210f;
        public const float HueGreen = 120f;

        public static BitmapDescriptor FromBitmap(Android.Graphics.Bitmap image) => new BitmapDescriptor("bitmap " + image?.Width + "x" + image?.Height, image);

        public static BitmapDescriptor FromResource(int resourceId) => new BitmapDescriptor("@drawable/" + (AndroidHost.ResourceEntryName(resourceId) ?? resourceId.ToString()), null);

        public static BitmapDescriptor DefaultMarker() => new BitmapDescriptor("default marker", null);

        public static BitmapDescriptor DefaultMarker(float hue) => new BitmapDescriptor("default marker " + hue, null);
    }

    public sealed class MarkerOptions : Java.Lang.Object
    {
        public LatLng Position { get; private set; }

        public string Title { get; private set; }

        public string Snippet { get; private set; }

        public BitmapDescriptor Icon { get; private set; }

        public float AnchorU { get; private set; } = 0.5f;

        public float AnchorV { get; private set; } = 1f;

        public bool Visible { get; private set; } = true;

        public float ZIndex { get; private set; }

        public float Rotation { get; private set; }

        public float Alpha { get; private set; } = 1f;

        public bool Draggable { get; private set; }

        public bool Flat { get; private set; }

        public MarkerOptions SetPosition(LatLng position)
        {
            Position = position;
            return this;
        }

        public MarkerOptions SetTitle(string title)
        {
            Title = title;
            return this;
        }

        public MarkerOptions SetSnippet(string snippet)
        {
            Snippet = snippet;
            return this;
        }

        public MarkerOptions SetIcon(BitmapDescriptor icon)
        {
            Icon = icon;
            return this;
        }

        public MarkerOptions Anchor(float u, float v)
        {
            AnchorU = u;
            AnchorV = v;
            return this;
        }

        public MarkerOptions InvokeZIndex(float zIndex)
        {
            ZIndex = zIndex;
            return this;
        }

        public MarkerOptions SetRotation(float rotation)
        {
            Rotation = rotation;
            return this;
        }

        public MarkerOptions SetAlpha(float alpha)
        {
            Alpha = alpha;
            return this;
        }

        public MarkerOptions SetFlat(bool flat)
        {
            Flat = flat;
            return this;
        }

        public MarkerOptions SetDraggable(bool draggable)
        {
            Draggable = draggable;
            return this;
        }

        public MarkerOptions InvokeVisible(bool visible)
        {
            Visible = visible;
            return this;
        }
    }

    /// <summary>A marker on a map: it keeps its state; Remove takes it off its map.</summary>
    public sealed class Marker : Java.Lang.Object
    {
        private static int _next;
        private readonly Android.Gms.Maps.GoogleMap _map;

        internal Marker(Android.Gms.Maps.GoogleMap map, MarkerOptions options)
        {
            _map = map;
            Id = "m" + System.Threading.Interlocked.Increment(ref _next);
            Position = options.Position;
            Title = options.Title;
            Snippet = options.Snippet;
            Icon = options.Icon;
            Visible = options.Visible;
            ZIndex = options.ZIndex;
            Rotation = options.Rotation;
            Alpha = options.Alpha;
            AnchorU = options.AnchorU;
            // Draggable and Flat are not copied from the options, so a new marker has both false
            // here, whereas a Play Services marker takes them from its options.
            AnchorV = options.AnchorV;
        }

        public string Id { get; }

        public LatLng Position { get; set; }

        public string Title { get; set; }

        public string Snippet { get; set; }

        public Java.Lang.Object Tag { get; set; }

        public bool Visible { get; set; }

        public float ZIndex { get; set; }

        public float Rotation { get; set; }

        public float Alpha { get; set; }

        public bool Draggable { get; set; }

        public bool Flat { get; set; }

        public float AnchorU { get; private set; }

        public float AnchorV { get; private set; }

        public BitmapDescriptor Icon { get; private set; }

        public bool IsInfoWindowShown { get; private set; }

        public bool IsRemoved { get; private set; }

        public void SetIcon(BitmapDescriptor icon) => Icon = icon;

        public void SetAnchor(float u, float v)
        {
            AnchorU = u;
            AnchorV = v;
        }

        public void ShowInfoWindow()
        {
            if (!IsRemoved)
            {
                IsInfoWindowShown = true;
            }
        }

        public void HideInfoWindow() => IsInfoWindowShown = false;

        public void Remove()
        {
            IsRemoved = true;
            IsInfoWindowShown = false;
            _map.RemoveMarker(this);
        }
    }

    public sealed class CircleOptions : Java.Lang.Object
    {
        public LatLng Center { get; private set; }

        public double Radius { get; private set; }

        public float StrokeWidth { get; private set; } = 10f;

        /// <summary>
        /// The stroke color defaults to 0, which is fully transparent, in this stub; Play Services
        /// defaults it to opaque black.
        /// </summary>
        public int StrokeColor { get; private set; }

        public int FillColor { get; private set; }

        public CircleOptions InvokeCenter(LatLng center)
        {
            Center = center;
            return this;
        }

        public CircleOptions InvokeRadius(double radius)
        {
            Radius = radius;
            return this;
        }

        public CircleOptions InvokeStrokeWidth(float width)
        {
            StrokeWidth = width;
            return this;
        }

        public CircleOptions InvokeStrokeColor(int color)
        {
            StrokeColor = color;
            return this;
        }

        public CircleOptions InvokeFillColor(int color)
        {
            FillColor = color;
            return this;
        }
    }

    public sealed class Circle : Java.Lang.Object
    {
        private readonly Android.Gms.Maps.GoogleMap _map;

        internal Circle(Android.Gms.Maps.GoogleMap map, CircleOptions options)
        {
            _map = map;
            Center = options.Center;
            Radius = options.Radius;
            StrokeWidth = options.StrokeWidth;
            StrokeColor = options.StrokeColor;
            FillColor = options.FillColor;
        }

        public LatLng Center { get; set; }

        public double Radius { get; set; }

        public float StrokeWidth { get; set; }

        public int StrokeColor { get; set; }

        public int FillColor { get; set; }

        public bool Visible { get; set; } = true;

        public void Remove() => _map.RemoveCircle(this);
    }

    public sealed class MapStyleOptions : Java.Lang.Object
    {
        /// <summary>
        /// The JSON is neither kept nor parsed in this stub, whereas Play Services keeps it as the
        /// map's style.
        /// </summary>
        public MapStyleOptions(string json)
        {
        }

        /// <summary>
        /// The resource is never read, so any id gives options without a style, whereas Play
        /// Services reads the raw resource and throws Resources.NotFoundException for an id it
        /// cannot find.
        /// </summary>
        public static MapStyleOptions LoadRawResourceStyle(Android.Content.Context context, int resourceId) => new MapStyleOptions(null);
    }
}
