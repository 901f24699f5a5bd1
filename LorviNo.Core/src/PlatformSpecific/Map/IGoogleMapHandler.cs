/*
 * Coordinates the map screen above the raw map. Initialize supplies the cluster manager, the
 * platform map and the accuracy circle that it works through. It adds, removes, clears and selects
 * task markers, and it tracks the user's position, rotation and accuracy asynchronously. It moves
 * the camera to points or to the selected task, and raises events when a task marker is selected,
 * when self tracking is turned off, or when the map is tapped.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using LorviNo.Core.Data.DataStructures;
using LorviNo.Core.Models.Tasks;

namespace LorviNo.Core.PlatformSpecific.Map
{
    public interface IGoogleMapHandler
    {
        /// <summary>
        /// These defaults match IGoogleMap's animation methods: zoom 17.5, no tracking and no
        /// callback.
        /// </summary>
        void AnimateToGeolocationList(IList<Geolocation> location,float zoom = 17.5f, Action onFinished = null);
        void AnimateToGeolocation(Geolocation location, float zoom = 17.5f, bool isCameraTracking = false, Action onFinished = null);
        bool IsSelfTrackingEnabled { get; set; }
        bool MapInteractionEnabled { get; set; }
        void SelectTaskMarker(TaskModelLight task);
        Task UpdateSelfPosition(Geolocation location);
        Task UpdateSelfRotation(float azimuth);
        Task AddMarker(TaskModelLight agentTaskLight);
        void RemoveMarker(TaskModelLight agentTaskLight);
        Task UpdateSelfAccuracy(Geolocation location);
        event EventHandler<TaskModelLight> LocationMarkerSelected;
        event EventHandler SelfTrackingDisabled;
        event EventHandler MapClicked;
        TaskModelLight SelectedAgentTask { get; }
        void SetMapInteractionEnabled(bool enabled);
        void Reset();
        void GetMapSnapshot(object callback);
        void ClearMarkers();
        /// <summary>
        /// This is a property even though its name starts with Get, so it is read without
        /// parentheses.
        /// </summary>
        Geolocation GetCurrentVisibleGeolocation { get; }
        void SetBottomPadding(int bottomPadding);
        void HideMarkerInfo();
        /// <summary>
        /// This is async, unlike SelectTaskMarker. The optional onFinished callback is passed in
        /// for when the camera move ends.
        /// </summary>
        Task GoToSelectedTaskMarker(TaskModelLight task, Action onFinished = null);

        void Initialize(IMapClusterManager mapClusterManager, IGoogleMap googleMap, IAccuracyCircle accuracyCircle);
    }
}
