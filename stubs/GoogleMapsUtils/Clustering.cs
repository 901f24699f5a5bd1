// Stand-in for the parts of the Google Maps Android utility library (maps clustering) that the
// binding in LorviNo.Clustering lacks: the cluster manager (items, algorithm, re-clustering on camera idle), the
// default renderer (one marker per cluster or item on the map, kept in both directions), the
// marker manager, the point quadtree, the spherical Mercator projection and their geometry.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Gms.Maps.Model;
using Android.Gms.Maps.Utils.Clustering.Algorithm;
using Android.Gms.Maps.Utils.Clustering.View;
using Android.Runtime;

namespace Android.Gms.Maps.Utils.Geometry
{
    public class Point : Java.Lang.Object
    {
        public Point(double x, double y)
        {
            X = x;
            Y = y;
        }

        public double X { get; }

        public double Y { get; }
    }

    public class Bounds : Java.Lang.Object
    {
        public Bounds(double minX, double maxX, double minY, double maxY)
        {
            MinX = minX;
            MaxX = maxX;
            MinY = minY;
            MaxY = maxY;
        }

        public double MinX { get; }

        public double MaxX { get; }

        public double MinY { get; }

        public double MaxY { get; }

        public bool Contains(double x, double y) => x >= MinX && x <= MaxX && y >= MinY && y <= MaxY;

        public bool Contains(Point point) => Contains(point.X, point.Y);
    }
}

namespace Android.Gms.Maps.Utils.Projection
{
    public class SphericalMercatorProjection : Java.Lang.Object
    {
        private readonly double _worldWidth;

        public SphericalMercatorProjection(double worldWidth)
        {
            _worldWidth = worldWidth;
        }

        public Android.Gms.Maps.Utils.Geometry.Point ToPoint(LatLng latLng)
        {
            var x = latLng.Longitude / 360 + 0.5;
            var siny = Math.Sin(latLng.Latitude * Math.PI / 180);
            var y = 0.5 * Math.Log((1 + siny) / (1 - siny)) / -(2 * Math.PI) + 0.5;
            return new Android.Gms.Maps.Utils.Geometry.Point(x * _worldWidth, y * _worldWidth);
        }

        public LatLng ToLatLng(Android.Gms.Maps.Utils.Geometry.Point point)
        {
            var x = point.X / _worldWidth - 0.5;
            var lng = x * 360;
            var y = 0.5 - point.Y / _worldWidth;
            var lat = 90 - Math.Atan(Math.Exp(-y * 2 * Math.PI)) * 2 * 180 / Math.PI;
            return new LatLng(lat, lng);
        }
    }
}

namespace Android.Gms.Maps.Utils.Quadtree
{
    /// <summary>Points within bounds, searched by a bounding box.</summary>
    public class PointQuadTree : Java.Lang.Object
    {
        private readonly Android.Gms.Maps.Utils.Geometry.Bounds _bounds;
        private readonly List<IItem> _items = new List<IItem>();

        public PointQuadTree(double minX, double maxX, double minY, double maxY)
        {
            _bounds = new Android.Gms.Maps.Utils.Geometry.Bounds(minX, maxX, minY, maxY);
        }

        public void Add(IItem item)
        {
            if (_bounds.Contains(item.Point))
            {
                _items.Add(item);
            }
        }

        public bool Remove(IItem item) => _items.Remove(item);

        public void Clear() => _items.Clear();

        public ICollection<IItem> Search(Android.Gms.Maps.Utils.Geometry.Bounds searchBounds) => _items.Where(i => searchBounds.Contains(i.Point)).ToList();

        public interface IItem : IJavaObject
        {
            Android.Gms.Maps.Utils.Geometry.Point Point { get; }
        }
    }
}

namespace Android.Gms.Maps.Utils.Model
{
    public class MarkerOptionsHolder : Java.Lang.Object
    {
    }
}

namespace Android.Gms.Maps.Utils.Collections
{
    /// <summary>Keeps the markers of a map by collection and removes them from the map.</summary>
    public class MarkerManager : Java.Lang.Object
    {
        private readonly GoogleMap _map;

        public MarkerManager(GoogleMap map)
        {
            _map = map;
        }

        public bool Remove(Marker marker)
        {
            // Removes any marker it is given; the library removes only markers held by one of its
            // collections and returns false for others.
            if (marker == null || marker.IsRemoved)
            {
                return false;
            }
            marker.Remove();
            return true;
        }
    }
}

namespace Android.Gms.Maps.Utils.Clustering
{
    /// <summary>Groups its items with its algorithm and hands the clusters to its renderer.</summary>
    public class ClusterManager : Java.Lang.Object, GoogleMap.IOnCameraIdleListener, GoogleMap.IOnMarkerClickListener, GoogleMap.IOnInfoWindowClickListener
    {
        private readonly GoogleMap _map;
        private IAlgorithm _algorithm;
        private IClusterRenderer _renderer;
        private IOnClusterClickListener _clusterClick;
        private IOnClusterItemClickListener _itemClick;
        private float _previousZoom = -1;

        public ClusterManager(Context context, GoogleMap map)
        {
            _map = map;
            MarkerManager = new Android.Gms.Maps.Utils.Collections.MarkerManager(map);
            // Unlike the library's default algorithm, which groups items lying close together at
            // the current zoom, this one never groups: each item becomes a cluster of its own.
            _algorithm = new NonHierarchicalAlgorithm();
            _renderer = new DefaultClusterRenderer(context, map, this);
        }

        public Android.Gms.Maps.Utils.Collections.MarkerManager MarkerManager { get; }

        public IAlgorithm Algorithm
        {
            get => _algorithm;
            // Moves the items over but does not re-cluster; the library's setter ends by calling
            // Cluster.
            set
            {
                var items = _algorithm?.Items?.Cast<Java.Lang.Object>().ToList() ?? new List<Java.Lang.Object>();
                _algorithm = value;
                foreach (var item in items)
                {
                    _algorithm.AddItem(item);
                }
            }
        }

        public IClusterRenderer Renderer
        {
            get => _renderer;
            // Only swaps the field; the library also calls OnRemove on the old renderer and OnAdd
            // on the new one, then re-clusters.
            set => _renderer = value;
        }

        public void AddItem(Java.Lang.Object item) => _algorithm.AddItem(item);

        public void AddItems(ICollection items) => _algorithm.AddItems(items);

        public void RemoveItem(Java.Lang.Object item) => _algorithm.RemoveItem(item);

        public void ClearItems() => _algorithm.ClearItems();

        /// <summary>Re-clusters at the camera's zoom and renders the result.</summary>
        public void Cluster()
        {
            // Clusters and renders synchronously on the calling thread; the library clusters in a
            // background task and renders afterwards.
            var clusters = _algorithm.GetClusters(_map.CameraPosition.Zoom);
            _renderer?.OnClustersChanged(clusters);
        }

        /// <summary>
        /// Only records the zoom, compared by its whole part, and never re-clusters; the library
        /// calls Cluster here when the zoom differs from the last one.
        /// </summary>
        public virtual void OnCameraIdle()
        {
            var zoom = _map.CameraPosition.Zoom;
            if ((int)zoom != (int)_previousZoom)
            {
                _previousZoom = zoom;
            }
        }

        public virtual bool OnMarkerClick(Marker marker)
        {
            var renderer = _renderer as DefaultClusterRenderer;
            var cluster = renderer?.GetCluster(marker);
            if (cluster != null)
            {
                return _clusterClick?.OnClusterClick(cluster) ?? false;
            }
            var item = renderer?.GetClusterItem(marker);
            return item != null && (_itemClick?.OnClusterItemClick(item) ?? false);
        }

        /// <summary>
        /// Does nothing; the library passes the click on to the info window listener of the clicked
        /// cluster or item.
        /// </summary>
        public virtual void OnInfoWindowClick(Marker marker)
        {
        }

        public void SetOnClusterClickListener(IOnClusterClickListener listener) => _clusterClick = listener;

        public void SetOnClusterItemClickListener(IOnClusterItemClickListener listener) => _itemClick = listener;

        public interface IOnClusterClickListener : IJavaObject
        {
            bool OnClusterClick(ICluster cluster);
        }

        public interface IOnClusterItemClickListener : IJavaObject
        {
            bool OnClusterItemClick(Java.Lang.Object item);
        }

        /// <summary>The library's default algorithm: every item is a cluster of its own.</summary>
        private sealed class NonHierarchicalAlgorithm : Java.Lang.Object, IAlgorithm
        {
            private readonly List<Java.Lang.Object> _items = new List<Java.Lang.Object>();

            public ICollection Items => _items.ToList();

            public void AddItem(Java.Lang.Object p0) => _items.Add(p0);

            public void AddItems(ICollection p0) => _items.AddRange(p0.Cast<Java.Lang.Object>());

            public void RemoveItem(Java.Lang.Object p0) => _items.Remove(p0);

            public void ClearItems() => _items.Clear();

            public ICollection GetClusters(double p0) => _items.OfType<IClusterItem>().Select(i => (ICluster)new SingleCluster(i)).ToList();
        }

        private sealed class SingleCluster : Java.Lang.Object, ICluster
        {
            internal SingleCluster(IClusterItem item)
            {
                Position = item.Position;
                Items = new List<IClusterItem> { item };
            }

            public int Size => 1;

            public LatLng Position { get; }

            public ICollection Items { get; }
        }
    }
}

namespace Android.Gms.Maps.Utils.Clustering.View
{
    public interface IClusterRenderer : IJavaObject
    {
        void OnClustersChanged(ICollection clusters);

        void OnAdd();

        void OnRemove();
    }

    /// <summary>Shows a marker per cluster (or per item of a cluster too small to group) on the map.</summary>
    public class DefaultClusterRenderer : Java.Lang.Object, IClusterRenderer
    {
        private static readonly int[] Buckets = { 10, 20, 50, 100, 200, 500, 1000 };
        private readonly GoogleMap _map;
        private readonly ClusterManager _manager;
        private readonly Dictionary<Marker, ICluster> _clusterOfMarker = new Dictionary<Marker, ICluster>();
        private readonly Dictionary<Marker, Java.Lang.Object> _itemOfMarker = new Dictionary<Marker, Java.Lang.Object>();

        public DefaultClusterRenderer(Context context, GoogleMap map, ClusterManager clusterManager)
        {
            _map = map;
            _manager = clusterManager;
        }

        public int MinClusterSize { get; set; } = 4;

        public virtual void OnAdd()
        {
        }

        public virtual void OnRemove()
        {
        }

        protected virtual bool ShouldRenderAsCluster(ICluster cluster) => cluster.Size >= MinClusterSize;

        protected virtual int GetBucket(ICluster cluster)
        {
            var size = cluster.Size;
            if (size <= Buckets[0])
            {
                return size;
            }
            for (var i = 0; i < Buckets.Length - 1; i++)
            {
                if (size < Buckets[i + 1])
                {
                    return Buckets[i];
                }
            }
            return Buckets[Buckets.Length - 1];
        }

        /// <summary>
        /// Empty here, so cluster markers keep the default icon; the library's version sets an icon
        /// that shows the cluster's bucket.
        /// </summary>
        protected virtual void OnBeforeClusterRendered(ICluster cluster, MarkerOptions markerOptions)
        {
        }

        protected virtual void OnBeforeClusterItemRendered(Java.Lang.Object item, MarkerOptions markerOptions)
        {
        }

        protected virtual void OnClusterRendered(ICluster cluster, Marker marker)
        {
        }

        protected virtual void OnClusterItemRendered(Java.Lang.Object clusterItem, Marker marker)
        {
        }

        /// <summary>Replaces the rendered markers with those of the new clusters.</summary>
        public virtual void OnClustersChanged(ICollection clusters)
        {
            // Removes all old markers and adds new ones before returning; the library renders in
            // the background, keeps the markers of clusters that remain and animates changes on
            // zoom.
            foreach (var marker in _clusterOfMarker.Keys.Concat(_itemOfMarker.Keys).ToList())
            {
                marker.Remove();
            }
            _clusterOfMarker.Clear();
            _itemOfMarker.Clear();
            foreach (var cluster in clusters.Cast<ICluster>().ToList())
            {
                if (ShouldRenderAsCluster(cluster))
                {
                    var options = new MarkerOptions().SetPosition(cluster.Position);
                    OnBeforeClusterRendered(cluster, options);
                    var marker = _map.AddMarker(options);
                    _clusterOfMarker[marker] = cluster;
                    OnClusterRendered(cluster, marker);
                    continue;
                }
                foreach (var item in cluster.Items.Cast<Java.Lang.Object>().ToList())
                {
                    var clusterItem = item as IClusterItem;
                    var options = new MarkerOptions().SetPosition(clusterItem?.Position ?? cluster.Position)
                        .SetTitle(clusterItem?.Title).SetSnippet(clusterItem?.Snippet);
                    OnBeforeClusterItemRendered(item, options);
                    var marker = _map.AddMarker(options);
                    _itemOfMarker[marker] = item;
                    OnClusterItemRendered(item, marker);
                }
            }
        }

        public Marker GetMarker(ICluster cluster) => cluster == null ? null : _clusterOfMarker.FirstOrDefault(p => p.Value == cluster && !p.Key.IsRemoved).Key;

        public Marker GetMarker(Java.Lang.Object clusterItem) => clusterItem == null ? null : _itemOfMarker.FirstOrDefault(p => p.Value == clusterItem && !p.Key.IsRemoved).Key;

        public ICluster GetCluster(Marker marker) => marker != null && _clusterOfMarker.TryGetValue(marker, out var cluster) ? cluster : null;

        public Java.Lang.Object GetClusterItem(Marker marker) => marker != null && _itemOfMarker.TryGetValue(marker, out var item) ? item : null;
    }
}
