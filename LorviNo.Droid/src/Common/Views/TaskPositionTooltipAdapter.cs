/*
 * Builds the Google Maps pop-up for a task marker from the task data carried in the marker's tag.
 * Each request creates a fresh TaskPositionMarkerSelected filled with the location's name, address
 * and logo. The logo arrives later, so the pop-up is shown again once it has loaded. One shared
 * field marks that second build so the cycle stops there.
 */
using System.Linq;
using Android.App;
using Android.Gms.Maps;
using Android.Gms.Maps.Model;
using Android.Views;
using LorviNo.Core.Data.DataStructures;
using LorviNo.Core.Data.Models;
using LorviNo.Core.PlatformSpecific.Map;
using LorviNo.Core.Resources;
using LorviNo.Networking.Configuration;

namespace LorviNo.Droid.Common.Views
{
    public class TaskPositionTooltipAdapter : Java.Lang.Object, GoogleMap.IInfoWindowAdapter
    {
        private const float MarkerTolerance = 1E-7f;

        private readonly Activity _activity;

        private readonly IMapClusterManager _clusterManager;

        private Marker _redrawnMarker;

        public TaskPositionTooltipAdapter(
            Activity activity,
            IMapClusterManager clusterManager)
        {
            _activity = activity;
            _clusterManager = clusterManager;
        }

        public View GetInfoContents(Marker marker)
        {
            return CreateTooltipForMarker(marker);
        }

        /// <summary>
        /// This never returns null, so the map uses this view as the whole window and does not call
        /// GetInfoContents.
        /// </summary>
        public View GetInfoWindow(Marker marker)
        {
            return CreateTooltipForMarker(marker);
        }

        private View CreateTooltipForMarker(Marker marker)
        {
            TaskPositionMarkerSelected markerView = new TaskPositionMarkerSelected(_activity);

            MarkerDecorator markerDecorator = (marker.Tag as IWrapperItem)?.Decorator;
            if (markerDecorator == null) return markerView;
            var task = markerDecorator.Task;
            // Started and done tasks use the location where they began, looked up by
            // StartedLocationId. Tasks in other states use the selected location.
            var location = task.TaskState == TaskState.Started || task.TaskState == TaskState.Done
                ? task.Geolocation.FirstOrDefault(g => g.Id == task.StartedLocationId)
                : task.SelectedLocation;
            if (location == null) return markerView;
            // A nameless location falls back to the localized task-number text followed by the id,
            // so task 42 gets that text and then 42.
            markerView.MarkerName = string.IsNullOrEmpty(location.Name)
                ? $"{UserInterface.Task_Number} {task.Id}"
                : location.Name;
            // The pop-up is drawn from the view as it is when returned, so it is drawn again once
            // the logo has loaded; the view built for that redraw asks for none.
            markerView.LogoLoadedCallback = _ =>
            {
                // The first branch ends the cycle for the rebuilt view. The second skips the
                // redraw when the pop-up was closed before the logo arrived.
                if (marker.Equals(_redrawnMarker))
                {
                    _redrawnMarker = null;
                }
                else if (marker.IsInfoWindowShown)
                {
                    _redrawnMarker = marker;
                    marker.ShowInfoWindow();
                }
            };
            // A server avatar path is appended to the API base URL; without one, the bundled
            // splash logo is used.
            markerView.LogoImagePath = !string.IsNullOrEmpty(location.AvatarUrl)
                ? $"{ApiConfiguration.ApiUrl}{location.AvatarUrl}"
                : "res:splash_logo.png";
            markerView.MarkerAddress = location.Address;
            return markerView;
        }
    }
}
