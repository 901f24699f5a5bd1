/*
 * Groups map markers into clusters for the maps utility clusterer. Each item is projected onto a
 * unit square and stored both in a list and in a point quadtree. GetClusters walks the list and
 * searches a square around each unvisited item; the square's side halves with every zoom level.
 * Nearby items join that item's cluster unless they already sit closer to an earlier cluster's
 * centre. An isolated item is returned as itself, because QuadItem also implements ICluster. One
 * lock serializes every read and write of the list and the tree.
 */
using Android.Gms.Maps.Utils.Clustering;
using Android.Gms.Maps.Utils.Clustering.Algorithm;
using Android.Gms.Maps.Utils.Geometry;
using Android.Gms.Maps.Utils.Model;
using Android.Gms.Maps.Utils.Projection;
using Android.Gms.Maps.Utils.Quadtree;
using Android.Runtime;
using Java.Lang;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Object = Java.Lang.Object;

namespace LorviNo.Droid.Utils
{
    internal class FixedClusteringAlgorithm
        : Object, IAlgorithm
    {
        /// <summary>
        /// Guards both _items and _quadTree, which are always changed together under it.
        /// </summary>
        private readonly object _key = new object();
        private readonly ICollection<QuadItem> _items = new Collection<QuadItem>();
        /// <summary>
        /// Covers 0..1 on both axes, matching the unit-width projection that QuadItem uses.
        /// </summary>
        private readonly PointQuadTree _quadTree = new PointQuadTree(0, 1, 0, 1);
        /// <summary>
        /// Clustering distance at zoom 0, measured against a 256-unit world. Public, static and
        /// writable, so a change affects every instance.
        /// </summary>
        public static int MAX_DISTANCE_AT_ZOOM = 100;

        public FixedClusteringAlgorithm()
        {
        }

        protected FixedClusteringAlgorithm(System.IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }

        public void AddItem(Object p0)
        {
            // Objects that are not IClusterItem are ignored without error.
            if (!(p0 is IClusterItem clusterItem))
                return;

            var item = new QuadItem(clusterItem);
            lock (_key)
            {
                _items.Add(item);
                _quadTree.Add(item);
            }
        }

        /// <summary>
        /// Elements that are not Java objects become null after the cast, and AddItem then skips
        /// them.
        /// </summary>
        public void AddItems(System.Collections.ICollection p0)
        {
            foreach (var item in p0)
            {
                AddItem(item as Object);
            }
        }

        public void ClearItems()
        {
            lock (_key)
            {
                _items.Clear();
                _quadTree.Clear();
            }
        }

        public ICollection GetClusters(double p0)
        {
            // Truncation gives every fractional zoom the span of the level below it, e.g. 10.7
            // behaves as 10.
            var zoom = (int)p0;
            var discreteZoom = (long)zoom;

            // At zoom 10 the span is 100 / 1024 / 256 ≈ 0.000381 of the unit square. Each further
            // zoom level halves it.
            double zoomSpecificSpan = MAX_DISTANCE_AT_ZOOM / Java.Lang.Math.Pow(2, discreteZoom) / 256;

            var visitedCandidates = new List<QuadItem>();
            var results = new Collection<ICluster>();
            // distanceToCluster holds each item's squared distance to the centre it currently
            // belongs to. itemToCluster records which cluster that is, so the item can be taken
            // out of it later.
            IDictionary<QuadItem, double> distanceToCluster = new Dictionary<QuadItem, double>();
            IDictionary<QuadItem, StaticCluster> itemToCluster = new Dictionary<QuadItem, StaticCluster>(); ;

            lock (_key)
            {
                foreach (var candidate in _items)
                {
                    // Items already gathered by an earlier candidate never become centres. The
                    // List lookup is linear, so this check grows with the number of visited items.
                    if (visitedCandidates.Contains(candidate))
                        continue;

                    var searchPoint = ((PointQuadTree.IItem)candidate).Point;

                    var searchBounds = CreateBoundsFromSpan(searchPoint, zoomSpecificSpan);

                    var clusterItems = _quadTree.Search(searchBounds);

                    // The search square is centred on the candidate, so a count of one means only
                    // the candidate was found. It is returned unwrapped as a one-item cluster.
                    if (clusterItems.Count == 1)
                    {
                        results.Add(candidate);
                        visitedCandidates.Add(candidate);
                        distanceToCluster.Add(candidate, 0);
                        continue;
                    }

                    // The cluster sits at the candidate's own position, not at the average of its
                    // members.
                    var cluster = new StaticCluster(candidate.ClusterItem.Position);
                    results.Add(cluster);

                    // ReSharper disable once LoopCanBeConvertedToQuery
                    foreach (var clusterItem in clusterItems)
                    {
                        // An item already claimed elsewhere stays there when its old squared
                        // distance is smaller. On a tie or a larger old distance it moves here:
                        // old 4 and new 9 stays, old 9 and new 4 moves.
                        double? existingDistance = null;
                        if (clusterItem is QuadItem qItem && distanceToCluster.ContainsKey(qItem))
                        {
                            existingDistance = distanceToCluster[qItem];
                        }
                        // Squared distances keep the same order as real ones, so comparisons need
                        // no square root.
                        double distance = DistanceSquared(((PointQuadTree.IItem)clusterItem).Point, ((PointQuadTree.IItem)candidate).Point);
                        if (existingDistance != null)
                        {
                            if (existingDistance < distance)
                            {
                                continue;
                            }
                            else
                            {
                                // Exists, but this cluster is better. Remove from old cluster.
                                if (clusterItem is QuadItem qItem2 && itemToCluster.ContainsKey(qItem2))
                                {
                                    // The earlier cluster stays in results even though it loses
                                    // this member.
                                    itemToCluster[qItem2].Remove(((QuadItem) clusterItem).ClusterItem as Object);
                                }
                            }
                        }

                        distanceToCluster[clusterItem as QuadItem] = distance;
                        cluster.Add(((QuadItem)clusterItem).ClusterItem as Object);
                        itemToCluster[clusterItem as QuadItem] = cluster;
                    }
                    // ReSharper disable once RedundantCast
                    visitedCandidates.AddRange(clusterItems.Cast<QuadItem>());
                }
                // ReSharper restore LoopCanBeConvertedToQuery
            }

            // The collection mixes StaticCluster instances with bare QuadItem entries that stand
            // for single items.
            return results;
        }

        public void RemoveItem(Object p0)
        {
            lock (_key)
            {
                if (!(p0 is IClusterItem item))
                    return;

                // The == on the interface compares references, so removal only finds the very
                // object that was added.
                var quadItem = _items.FirstOrDefault(i => i.ClusterItem == item);

                if (quadItem == null)
                    return;

                _items.Remove(quadItem);
                _quadTree.Remove(quadItem);
            }
        }

        /// <summary>
        /// Each read builds a new list under the lock. Later additions or removals do not change a
        /// list that was already returned.
        /// </summary>
        public System.Collections.ICollection Items => GetItems();

        private double DistanceSquared(Point a, Point b)
        {
            return (a.X - b.X) * (a.X - b.X) + (a.Y - b.Y) * (a.Y - b.Y);
        }

        /// <summary>
        /// Builds a square of side span centred on p. The arguments are min X, max X, min Y, max Y.
        /// </summary>
        private Bounds CreateBoundsFromSpan(Point p, double span)
        {
            var halfSpan = span / 2;
            return new Bounds(p.X - halfSpan, p.X + halfSpan, p.Y - halfSpan, p.Y + halfSpan);
        }

        /// <summary>
        /// Wraps one cluster item with its projected point. This lets it live in the quadtree and
        /// also stand in results as a one-item cluster.
        /// </summary>
        private class QuadItem
            : Object, Android.Gms.Maps.Utils.Quadtree.PointQuadTree.IItem, ICluster
        {
            private readonly Point _point;
            /// <summary>
            /// A world width of 1 places every projected point inside the 0..1 square that the
            /// quadtree covers.
            /// </summary>
            private static readonly SphericalMercatorProjection _projection = new SphericalMercatorProjection(1);

            public QuadItem(IClusterItem item)
            {
                ClusterItem = item;
                Position = item.Position;
                _point = _projection.ToPoint(Position);
                // Holds just the wrapped item, which matches a Size of 1.
                Items = Java.Util.Collections.Singleton(ClusterItem as Object);
            }

            public IClusterItem ClusterItem { get; }

            public Android.Gms.Maps.Model.LatLng Position { get; }
            public int Size => 1;
            public System.Collections.ICollection Items { get; }

            Point Android.Gms.Maps.Utils.Quadtree.PointQuadTree.IItem.Point => _point;
        }

        private ICollection GetItems()
        {
            var result = new List<IClusterItem>();

            lock (_key)
            {
                var cQuadItems = _items;
                foreach (var item in cQuadItems)
                {
                    result.Add(item.ClusterItem);
                }
            }
            return result;
        }
    }
}
