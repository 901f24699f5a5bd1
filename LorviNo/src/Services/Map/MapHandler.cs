/*
 * Connects the app to a map control. Initialize wires in the map, the cluster manager and the
 * accuracy circle, subscribes to marker, map and camera events, and completes a
 * TaskCompletionSource that the async update methods await before they touch the map. The handler
 * keeps one selected marker wrapper and raises LocationMarkerSelected when a user choice changes
 * it, while a self-position marker and the accuracy circle follow location updates. Camera moves
 * go through AnimateToGeolocation, which keeps or raises the zoom, and self-tracking turns off
 * once the camera settles away from the self marker. Reset detaches the map; methods that skip the
 * null checks need Initialize to have run first.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using LorviNo.Core.Data.DataStructures;
using LorviNo.Core.Models.Tasks;
using LorviNo.Core.PlatformSpecific.Map;

namespace LorviNo.Services.Map
{
    public class MapHandler : IGoogleMapHandler
    {
        /// <summary>
        /// Measured in degrees; a camera within this distance of the self marker on either axis
        /// counts as still centred on it.
        /// </summary>
        private const double MapTolerance = 0.00001d;
        
        public event EventHandler SelfTrackingDisabled;
        public event EventHandler<TaskModelLight> LocationMarkerSelected;
        /// <summary>
        /// Starting with an empty handler lets GoogleMapOnMapClick invoke it without a null check.
        /// </summary>
        public event EventHandler MapClicked = (sender, args) => { };
        
        private IMarker _selfMarker;
        private IAccuracyCircle _accuracyCircle;
        /// <summary>
        /// Initialize completes this; EnsureMapSet awaits it, so position, rotation, accuracy and
        /// marker updates that arrive before the map is ready wait instead of running against a
        /// null map.
        /// </summary>
        private readonly TaskCompletionSource<IGoogleMap> _googleMapInitializationAwaiter;
	    private IMapClusterManager _mapClusterManager;
        /// <summary>
        /// Wrapper of the highlighted task marker; SelectedAgentTask reads its task, and null means
        /// nothing is selected.
        /// </summary>
        private IWrapperItem _selectedDecorator;
        /// <summary>
        /// Holds the camera position recorded each time the camera stops moving; it starts as
        /// Geolocation.NullLocation.
        /// </summary>
        public Geolocation GetCurrentVisibleGeolocation { get; private set; } = Geolocation.NullLocation;
        public TaskModelLight SelectedAgentTask => _selectedDecorator?.Decorator?.Task;
        private IGoogleMap _googleMap;

        public bool IsSelfTrackingEnabled
        {
            get;
            set;
        }

        public MapHandler()
        {
            _googleMapInitializationAwaiter = new TaskCompletionSource<IGoogleMap>();
        }
        
        public void Initialize(IMapClusterManager mapClusterManager, IGoogleMap googleMap, IAccuracyCircle accuracyCircle)
        {
            _googleMap = googleMap;
            _mapClusterManager = mapClusterManager;
            _accuracyCircle = accuracyCircle;

            _googleMap.MarkerClick += GoogleMapOnMarkerClick;
            _googleMap.MapClick += GoogleMapOnMapClick;
            _googleMap.OnCameraStopMoving += GoogleMapOnOnCameraStopMoving;
            // Tracking starts on for each initialised map, so the first self-position update
            // centres the camera.
            IsSelfTrackingEnabled = true;
            // TrySetResult keeps a second Initialize call from throwing; the awaited task keeps
            // the first map it received.
            _googleMapInitializationAwaiter.TrySetResult(_googleMap);
        }

        private void GoogleMapOnOnCameraStopMoving(object sender, float zoom)
        {
            if(_googleMap == null || _selfMarker == null)
                return;
            // Both axes must differ by more than MapTolerance, so a camera moved only north or
            // south of the self marker leaves tracking on.
            if (Math.Abs(_googleMap.Camera.Latitude - _selfMarker.Position.Latitude) > MapTolerance &&
                Math.Abs(_googleMap.Camera.Longitude - _selfMarker.Position.Longitude) > MapTolerance)
            {
                IsSelfTrackingEnabled = false;
                SelfTrackingDisabled?.Invoke(this, EventArgs.Empty);
            }

            // The camera is recorded on every settle, whether or not tracking changed.
            GetCurrentVisibleGeolocation = _googleMap.Camera;
        }

        private void GoogleMapOnMapClick(object sender, EventArgs e)
        {
            MapClicked.Invoke(this, EventArgs.Empty);
        }

        public void SetMapInteractionEnabled(bool enabled)
        {
            MapInteractionEnabled = enabled;
            _googleMap?.MapInteraction(enabled);
        }

        public Task GoToSelectedTaskMarker(TaskModelLight task, Action onFinished = null)
        {
            Geolocation geolocation;
            // An in-progress task with a recorded start location is shown there; otherwise the
            // task's selected location is used, and AnimateToGeolocation ignores it if null.
            if (task.IsInProgress && task.StartedGeoLocation(out geolocation))
            {
                AnimateToGeolocation(geolocation);
            }
            else
            {
                geolocation = task.SelectedLocation;
                AnimateToGeolocation(task.SelectedLocation);
            }
            
            // Marker info is shown only when a wrapper with the same geolocation id exists; the
            // work is synchronous, so an already completed task is returned.
            if (geolocation != null && GetClosestMarkerForTask(task, geolocation, out var marker))
            {
                _mapClusterManager.ShowMarkerInfo(marker);
                _selectedDecorator = marker;
            }

            return Task.CompletedTask;
        }

        public void HideMarkerInfo()
        {
            _mapClusterManager?.HideMarkerInfo();
        }

        public void GetMapSnapshot(object callback)
        {
            _googleMap?.Snapshot(callback);
        }

        public void ClearMarkers()
        {
           _mapClusterManager?.Clear();
        }

        public void SetBottomPadding(int bottomPadding)
        {
            _googleMap?.SetPadding(0, 0, 0, bottomPadding);
        }

        public void AnimateToGeolocation(Geolocation location, float zoom = 17.5f,
            bool isCameraTracking = false, Action onFinished = null)
        {
            // Only a null location is rejected; _googleMap must already have been set by
            // Initialize.
            if (location == null)
            {
                return;
            }

            // The target never ends more than 0.05 below the current zoom: current 15 with zoom
            // 17.5 gives 17.5, current 18 stays 18 and is nudged to 17.95, and current 17.5
            // becomes 17.45.
            var targetZoom = Math.Max(_googleMap.CurrentZoom, zoom);
            var zoomOffset = Math.Abs(targetZoom - _googleMap.CurrentZoom) < 0.01f ? -0.05f : 0.0f;
            targetZoom += zoomOffset;
            // Camera tracking keeps the current zoom exactly, replacing the nudged value.
            if (isCameraTracking)
            {
                targetZoom = _googleMap.CurrentZoom;
            }
            
            _googleMap.AnimateToGeolocation(location, targetZoom, isCameraTracking, onFinished);
        }

        public void AnimateToGeolocationList(System.Collections.Generic.IList<Geolocation> location, float zoom = 17.5f,
            Action onFinished = null)
        {
            // An empty list does nothing, and a single point goes through AnimateToGeolocation so
            // it gets that method's zoom handling instead of a one-point fit.
            if (!location.Any())
            {
                return;
            }

            if (location.Count == 1)
            {
                AnimateToGeolocation(location.FirstOrDefault(), zoom, false, onFinished);
                return;
            }

            _googleMap.AnimateToGeolocationList(location, zoom, onFinished);
        }

        public bool MapInteractionEnabled { get; set; }

        public async Task UpdateSelfPosition(Geolocation location)
        {
            // Waits for Initialize; after Reset the awaited task is already complete and
            // _googleMap is null, so the check below ends the call.
            await EnsureMapSet();

            if (location == null || _googleMap == null)
            {
                return;
            }

            // The self marker is removed and recreated on every update rather than moved, so only
            // one self marker exists at a time.
            if (_selfMarker != null)
            {
                _selfMarker.RemoveSelf();
                _selfMarker = null;
            }
            
            _selfMarker = _googleMap.CreateSelfPositionMarker(location);
            _selfMarker.ChangeSelfMarkerPosition(location);

            // Passing the current zoom with isCameraTracking true follows the user without
            // changing the zoom.
            if (IsSelfTrackingEnabled)
            {
                AnimateToGeolocation(location, _googleMap.CurrentZoom, true);
            }
        }

        public async Task UpdateSelfRotation(float azimuth)
        {
            await EnsureMapSet();
            _selfMarker?.ChangeSelfMarkerRotation(azimuth);
        }

        public async Task UpdateSelfAccuracy(Geolocation location)
        {
            await EnsureMapSet();
            if (location == null) return;
            _accuracyCircle?.UpdateSelfAccuracy(location);
        }

        public void Reset()
        {
            // Marker clicks and camera events are unhooked and the map is dropped, so later
            // map-dependent updates return early until Initialize runs again.
            if (_googleMap != null)
            {
                _googleMap.MarkerClick -= GoogleMapOnMarkerClick;
                _googleMap.OnCameraStopMoving -= GoogleMapOnOnCameraStopMoving;
                _googleMap = null;
            }

            if (_accuracyCircle != null)
            {
                _accuracyCircle.Reset();
            }

            // The self marker reference is dropped here; the next UpdateSelfPosition creates a
            // fresh one.
            _selfMarker = null;
        }

        public async Task AddMarker(TaskModelLight task)
        {
            await EnsureMapSet();
            _mapClusterManager.AddMarker(task);
        }

        public void RemoveMarker(TaskModelLight task)
        {
            var result = _mapClusterManager.RemoveMarker(task);
            // The selection is cleared only when the cluster manager reports a removal and the
            // removed task has the selected task's id.
            if (result && _selectedDecorator?.Decorator?.Task?.Id == task.Id)
            {
                _selectedDecorator = null;
            }
        }

        public void SelectTaskMarker(TaskModelLight task)
        {
            // A null task clears the selection without moving the camera.
            if (task == null)
            {
                _selectedDecorator = null;
                return;
            }
            // Selecting the task that is already selected returns early, so the camera does not
            // move again.
            if (_selectedDecorator != null && _selectedDecorator.Decorator.Task.Id == task.Id)
            {
                return;
            }
            var result = _mapClusterManager.GetMarkerDecoratorsFromTask(task, out var markerDecorators);
            if (result)
            {
                if (_selectedDecorator == null || _selectedDecorator.Decorator.Task != task)
                {
                    // The wrapper is matched using SelectedLocation as it stands on entry, before
                    // the fallback below fills it in or corrects it.
                    var markerId = task.SelectedLocation;
                    if (markerId != null)
                    {
                        _selectedDecorator = markerDecorators.FirstOrDefault(decorator => decorator.Decorator.GeolocationId == markerId.Id);
                    }
                }
                if (_selectedDecorator != null)
                {
                    _mapClusterManager.OnSelectedMarkerClickedMarker(_selectedDecorator);
                    // The accuracy circle is recoloured by the selected task's state;
                    // _accuracyCircle must be set at this point.
                    _accuracyCircle.ChangeFillColorOfAccuracyCircle(_selectedDecorator.Decorator.Task.TaskState);
                }
               
            }

            // SelectedLocation is replaced by StartedOrClosestLocation when it is null or not
            // among the task's geolocations, so the camera aims at a location of this task.
            if (task.SelectedLocation == null)
            {
                task.SelectedLocation = task.StartedOrClosestLocation();
            }

            if (task.Geolocation.All(g => g.Id != task.SelectedLocation.Id))
            {
                task.SelectedLocation = task.StartedOrClosestLocation();
            }
            AnimateToGeolocation(task.SelectedLocation);
        }

        private async Task EnsureMapSet()
        {
            if (_googleMap != null)
            {
                return;
            }

            if (!_googleMapInitializationAwaiter.Task.IsCompleted)
            {
                await _googleMapInitializationAwaiter.Task;
            }
        }

        private void GoogleMapOnMarkerClick(object sender, IMarker marker)
        {
            // A null wrapper means the marker is not a single task marker, and
            // ExpandIfClusterMarkerClicked handles it below.
            var markerDecorator = _mapClusterManager.GetDecoratorFromMarker(marker);
            // With interaction disabled, a click on the marker that is already selected still
            // shows its info window, and every other click stops at the next check.
            if ((_selectedDecorator != null && markerDecorator != null && markerDecorator.Equals(_selectedDecorator) &&
                    MapInteractionEnabled == false))
            {
                marker.ShowInfoWindow();
                return;
            }

            if (marker.Equals(_selfMarker) || MapInteractionEnabled == false)
            {
                return;
            }
          
            // When this returns false the marker has a wrapper, so markerDecorator is non-null
            // below.
            if (ExpandIfClusterMarkerClicked(marker, ref markerDecorator))
            {
                return;
            }

            var decorator = markerDecorator.Decorator;
            // A clickable marker becomes the selection: its task's SelectedLocation becomes the
            // task location closest to the marker, listeners are told, and the camera moves there.
            // A non-clickable marker only moves the camera to its task's start location, if it has
            // one.
            if (markerDecorator.Decorator.IsMarkerClickable)
            {
                _mapClusterManager.OnSelectedMarkerClickedMarker(markerDecorator);
                decorator.Task.SelectedLocation = decorator.Task.ClosestLocation(decorator.Position);
                
                LocationMarkerSelected?.Invoke(this, decorator.Task);
 
                _googleMap.AnimateToGeolocation(decorator.Task.SelectedLocation);
                _selectedDecorator = markerDecorator;
            }
            else
            {
                if (markerDecorator.Decorator.Task.StartedGeoLocation(out var locationMarker))
                {
                    _googleMap.AnimateToGeolocation(locationMarker);
                }
            }
        }
        
        private void SwitchToNextTaskInClusterLocation(System.Collections.Generic.IEnumerable<IWrapperItem> cluster)
        {
            // Picks the task after the selected one and wraps to the first: with A, B, C and B
            // selected the result is C, and with C selected it is A; with no selection, or one
            // outside the cluster, it is A.
            var clusterEnumerator = cluster.GetEnumerator();
            var selectedItem = cluster.FirstOrDefault();
            if (_selectedDecorator != null)
            {
                while (clusterEnumerator.MoveNext())
                {
                    if (clusterEnumerator.Current?.Decorator.Task.Id == _selectedDecorator.Decorator.Task.Id)
                    {
                        if (clusterEnumerator.MoveNext() == false)
                        {
                            break;
                        }

                        selectedItem = clusterEnumerator.Current;
                        break;
                    }
                }
            }

            if (selectedItem == null)
            {
                return;
            }

            // The camera moves only when the new item sits at a different position from the
            // previous selection.
            if (_selectedDecorator != null && selectedItem.Decorator.Position.Equals(_selectedDecorator.Decorator.Position) == false)
            {
                _googleMap.AnimateToGeolocation(selectedItem.Decorator.Position);
            }

            _selectedDecorator = selectedItem;
            // The chosen wrapper's position becomes its task's SelectedLocation before the
            // highlight and the LocationMarkerSelected event.
            _selectedDecorator.Decorator.Task.SelectedLocation = selectedItem.Decorator.Position;
            _mapClusterManager.OnSelectedMarkerClickedMarker(selectedItem); 
            LocationMarkerSelected?.Invoke(this, selectedItem.Decorator.Task);
        }
        
        private bool ExpandIfClusterMarkerClicked(IMarker marker, ref IWrapperItem decorator)
        {
            // A wrapper means a single task marker, so there is nothing to expand.
            if (decorator != null)
            {
                return false;
            }

            var cluster = _mapClusterManager.GetClusterFromMarker(marker);
            if (cluster == null)
            {
                // A marker with neither a wrapper nor a cluster just centres the camera.
                AnimateToGeolocation(marker.Position);
                return true;
            }

            var count = cluster.Count();
            // Counts the members at exactly the clicked marker's position; when every member
            // shares it, a click cycles through their tasks, otherwise the camera fits all member
            // positions.
            var clickedIndex =
                cluster.Count(item => Equals(item.Decorator.Position, marker.Position));
            if (count == clickedIndex)
            {
                SwitchToNextTaskInClusterLocation(cluster);
                return true;
            }

            if (count > 0)
            {
                var positions = cluster
                    .Select(m => m.Decorator.Position)
                    .ToList();
                AnimateToGeolocationList(positions);
                return true;
            }

            decorator = cluster.FirstOrDefault();
            return decorator == null;
        }
        
        private bool GetClosestMarkerForTask(TaskModelLight task, Geolocation geolocation, out IWrapperItem marker)
        {
            marker = null;
            var result = _mapClusterManager.GetMarkerDecoratorsFromTask(task, out var markerDecorators);
            if (result)
            {
                // The match is by geolocation id, not by distance; the out value is null and the
                // result false when the task has no wrappers or none match.
                marker = markerDecorators.FirstOrDefault(decorator => decorator.Decorator.GeolocationId == geolocation.Id);
            }

            return marker != null;
        }
    }
}
