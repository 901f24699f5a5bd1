/*
 * Draws clustered task markers on a Google map, taking icons from an icon manager resolved through
 * the container and tracking one selected task item. Camera changes record the zoom, which the
 * icon manager uses to decide cluster rendering. Below zoom 17.4, the extra selected marker is
 * removed and the swapped cluster icon is restored. Each cluster update passes only the clusters
 * inside the visible region to the base renderer. At high zoom, a multi-item cluster holding the
 * selected item gets the icon for its bucket minus one, and a separate large marker is placed just
 * south of the item. All icon changes are posted to the main thread.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Gms.Maps;
using Android.Gms.Maps.Model;
using Android.Gms.Maps.Utils.Clustering;
using Android.Gms.Maps.Utils.Clustering.View;
using MvvmCross;
using SkiaSharp.Views.Android;
using LorviNo.Core.PlatformSpecific.Map;
using LorviNo.Droid.Extensions;
using LorviNo.Droid.Extensions.Views;
using LorviNo.Services.Map;
using LorviNo.Core.Utils;
using Xamarin.Essentials;

namespace LorviNo.Droid.Services.Map.Clusters
{
    public class CustomClusterRenderer : DefaultClusterRenderer
    {
        /// <summary>
        /// Written on every camera change and read by ShouldRenderAsCluster and the 17.4 zoom
        /// checks. It stays 0 until the first change.
        /// </summary>
        private float _currentZoom;
        /// <summary>
        /// While true, OnClustersChanged hands the base renderer an empty set, so only the
        /// separately added selected marker remains. ShowMarkerInfo sets it and HideMarkerInfo
        /// clears it.
        /// </summary>
        private bool _showMarkerInfo;
        private readonly Context _context;
        private readonly GoogleMap _googleMap;
        /// <summary>
        /// Holds the selected item, plus whether its info window should open whenever it is
        /// rendered again.
        /// </summary>
        private Tuple<IWrapperItem, bool> _selectedTaskMarkerDecorator;
        
        protected IMapIconsManager<BitmapDescriptor> _mapIconsManager;
        /// <summary>
        /// The single extra marker added outside clustering by AddMarkerToMap. Each new add removes
        /// the previous one first.
        /// </summary>
        private Marker _selectedMarker;
        /// <summary>
        /// The cluster whose icon was swapped for the selection. ResetSelectedCluster restores that
        /// icon and clears this field.
        /// </summary>
        private ICluster _selectedCluster;

        //gap between offset for google map and marker place
        private const double MinimumOffset = 0.0002;

        public CustomClusterRenderer(Context context, GoogleMap googleMap, MapClusterManager clusterManager) : base(context, googleMap, clusterManager)
        {
            _context = context;
            _googleMap = googleMap;
            
            _googleMap.CameraChange += MapOnCameraChange;

            CreateMarkerManager();
        }

        private void CreateMarkerManager()
        {
            var matrix = _context.Resources.DisplayMetrics;
            var markerToDescriptorFunction = new Func<SkiaSharp.SKBitmap, BitmapDescriptor>(ToBitmapDescriptor);
            // The icon manager receives the Skia-to-descriptor converter and the horizontal dpi
            // truncated to an int.
            _mapIconsManager = AutofacNamedParameters.Construct<IMapIconsManager<BitmapDescriptor>>(Mvx.IoCProvider as Autofac.Extras.MvvmCross.AutofacMvxIocProvider, markerToDescriptorFunction, (int) matrix.Xdpi);
        }

        protected override bool ShouldRenderAsCluster(ICluster cluster)
        {
            return _mapIconsManager.ShouldRenderAsCluster(cluster.Size, _currentZoom);
        }

        private void MapOnCameraChange(object sender, GoogleMap.CameraChangeEventArgs e)
        {
            _currentZoom = _googleMap.CameraPosition.Zoom;

            // Zooming out below 17.4 drops the large selected marker and puts back the cluster's
            // normal icon.
            if (_selectedMarker is not null && _currentZoom < 17.4)
            {
                _selectedMarker.Remove();
                ResetSelectedCluster();
            }
        }

        private void ResetSelectedCluster()
        {
            if (_selectedCluster is null)
            {
                return;
            }

            var icon = _mapIconsManager.ClusterIcons(GetBucket(_selectedCluster).ToString());
            var marker = GetMarker(_selectedCluster);
            SetIcon(marker, icon);
            _selectedCluster = null;
        }

        public override void OnClustersChanged(ICollection p0)
        {
            if (_showMarkerInfo)
            {
                // The early return skips the selection handling below, so no cluster icon is
                // swapped while the info view is shown.
                base.OnClustersChanged(new List<ICluster>());
                return;
            }

            var markersForVisibleRegion = GetMarkersForVisibleRegion(p0.Cast<ICluster>());

            base.OnClustersChanged(markersForVisibleRegion);

            // Selection handling runs only when an item has been selected and the zoom is at least
            // 17.4.
            if (_selectedTaskMarkerDecorator is null || _currentZoom < 17.4)
            {
                return;
            }

            // Continues only if some visible cluster has more than one item at exactly the
            // selected item's position.
            if (!IsCluster(markersForVisibleRegion))
            {
                return;
            }

            var selectedCluster = markersForVisibleRegion.FirstOrDefault(c => c.Items.Cast<IWrapperItem>().ToList().Contains(_selectedTaskMarkerDecorator.Item1));

            if (selectedCluster is not null)
            {
                _selectedCluster = selectedCluster;
                // This cluster's icon is taken from the bucket one below its own.
                // ResetSelectedCluster later restores the normal bucket icon.
                var icon = _mapIconsManager.ClusterIcons((GetBucket(selectedCluster) - 1).ToString());
                var marker = GetMarker(selectedCluster);
                SetIcon(marker, icon);
            }

            // The large marker is added whenever a matching multi-item cluster exists, even if no
            // cluster contains the selected wrapper itself.
            AddMarkerToMap(_selectedTaskMarkerDecorator.Item1, MinimumOffset);
        }

        private List<ICluster> GetMarkersForVisibleRegion(IEnumerable<ICluster> cluster)
        {
            // The bounds are read once on the calling thread, before the parallel filter runs.
            var bounds = _googleMap.Projection.VisibleRegion.LatLngBounds;

            // The parallel query does not keep the input order, so the list order is arbitrary.
            return cluster
                .AsParallel()
                .Where(item => bounds.Contains(item.Position))
                .ToList();
        }

        protected override void OnClusterRendered(ICluster p0, Marker p1)
        {
            var icon = _mapIconsManager.ClusterIcons(GetBucket(p0).ToString());
            SetIcon(p1, icon);
        }
        
        /// <summary>
        /// If the new item has its own rendered marker, the previous selection gets its normal icon
        /// back and the new one gets the large icon. The selection is stored either way, so
        /// OnClusterItemRendered applies it when the item is drawn later.
        /// </summary>
        public void MarkerSelected(IWrapperItem newSelectedDecorator, bool showMarkerInfo = false)
        {
            if (GetMarkerIfIsRenderedOnMap(newSelectedDecorator, out var marker))
            {
                SetNormalImageIfRenderedOnMap(_selectedTaskMarkerDecorator?.Item1);

                if (showMarkerInfo)
                {
                    marker.ShowInfoWindow();
                }

                RenderBigIconForSelectedMarker(newSelectedDecorator, marker);
            }

            _selectedTaskMarkerDecorator = Tuple.Create(newSelectedDecorator, showMarkerInfo);
        }

        public void ShowMarkerInfo(IWrapperItem marker)
        {
            _showMarkerInfo = true;
            AddMarkerToMap(marker, 0d, true);
        }

        private void AddMarkerToMap(IWrapperItem wrapperItem, double latitudeMoveMarkerOffset = 0d, bool showMarkerInfo = false)
        {
            _selectedMarker?.Remove();
            
            var position = wrapperItem.Decorator.Position.ToLatLng();
            // For example, a latitude of 52.0 with the 0.0002 offset becomes 51.9998, and the
            // longitude is unchanged.
            position = new LatLng(position.Latitude - latitudeMoveMarkerOffset, position.Longitude);
            
            var markerOption = new MarkerOptions();
            markerOption.SetPosition(position);

            // The icon is computed on the calling thread. The marker is added on the main thread,
            // as GoogleMap calls require, so _selectedMarker is set only after this method
            // returns.
            var icon = _mapIconsManager.GetImageForTaskSelected(wrapperItem.Decorator.Task);

            Xamarin.Essentials.MainThread.BeginInvokeOnMainThread(() =>
            {
                markerOption.SetIcon(icon);
                _selectedMarker = _googleMap.AddMarker(markerOption);
                // The tag links the marker back to its item. The `as` cast yields null for any
                // other wrapper type.
                _selectedMarker.Tag = wrapperItem as DecoratorJavaWrapperItem;
                
                if (showMarkerInfo)
                {
                    _selectedMarker.ShowInfoWindow();
                }
            });
        }

        private void RenderBigIconForSelectedMarker(IWrapperItem decorator, Marker marker)
        {
            var icon = _mapIconsManager.GetImageForTaskSelected(decorator.Decorator.Task);
            SetIcon(marker, icon);
        }

        private void SetNormalImageIfRenderedOnMap(IWrapperItem decorator)
        {
            if (GetMarkerIfIsRenderedOnMap(decorator, out var marker))
            {
                var icon = _mapIconsManager.GetImageForTask(decorator.Decorator.Task);
                SetIcon(marker, icon);
            }
        }

        private void SetNormalImage(IWrapperItem decorator, Marker marker)
        {
            var icon = _mapIconsManager.GetImageForTask(decorator.Decorator.Task);
            SetIcon(marker, icon);
        }

        private bool GetMarkerIfIsRenderedOnMap(IWrapperItem decorator, out Marker marker)
        {
            // GetMarker returns null when the item has no marker of its own, for example while it
            // is drawn inside a cluster.
            marker = GetMarker(decorator as DecoratorJavaWrapperItem);

            return marker is not null;
        }

        protected override void OnClusterItemRendered(Java.Lang.Object p0, Marker p1)
        {
            if (p0 is not DecoratorJavaWrapperItem decoratorJavaWrapperItem)
            {
                return;
            }

            // Matches on GeolocationId rather than object identity, so a different wrapper for the
            // same location still counts as selected.
            var isDecoratorSelected = _selectedTaskMarkerDecorator?.Item1?.Decorator is not null && decoratorJavaWrapperItem.Decorator.GeolocationId == _selectedTaskMarkerDecorator.Item1.Decorator.GeolocationId;

            if (isDecoratorSelected)
            {
                RenderBigIconForSelectedMarker(_selectedTaskMarkerDecorator.Item1, p1);

                if (_selectedTaskMarkerDecorator.Item2)
                {
                    p1.ShowInfoWindow();
                }
            }
            else
            {
                SetNormalImage(decoratorJavaWrapperItem, p1);
            }

            base.OnClusterItemRendered(p0, p1);
        }

        public void HideMarkerInfo()
        {
            // Clears the flag, drops the large marker and restores the cluster icon. The caller
            // then re-runs clustering to show the clusters again.
            _showMarkerInfo = false;
            
            _selectedMarker?.Remove();
            ResetSelectedCluster();
        }

        private static BitmapDescriptor ToBitmapDescriptor(SkiaSharp.SKBitmap skBitmap)
        {
            return BitmapDescriptorFactory.FromBitmap(skBitmap.ToBitmap());
        }

        protected void SetIcon(Marker marker, BitmapDescriptor icon)
        {
            // The icon is applied later on the main thread, not when this method returns, and a
            // null marker is skipped.
            MainThread.BeginInvokeOnMainThread(() => { marker?.SetIcon(icon); });
        }

        private bool IsCluster(IList<ICluster> markersForVisibleRegion)
        {
            // Relies on the caller having checked that a selection exists, since it reads the
            // selected item's position.
            return markersForVisibleRegion.FirstOrDefault(item => item.Size > 1 && item.Position.ToGeolocation().Equals(_selectedTaskMarkerDecorator.Item1.Decorator.Position)) is not null;
        }
    }
}
