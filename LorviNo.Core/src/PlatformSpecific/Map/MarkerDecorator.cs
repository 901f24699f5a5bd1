/*
 * Map marker data that pairs a geolocation with an optional task and decides whether tapping the
 * marker is allowed.
 */
using LorviNo.Core.Data.DataStructures;
using LorviNo.Core.Models.Tasks;
using LorviNo.Core.Data.Models;

namespace LorviNo.Core.PlatformSpecific.Map
{
    public class MarkerDecorator
    {
        public MarkerDecorator(TaskModelLight task, Geolocation location)
        {
            Position = location;
            Task = task;
        }

        public int GeolocationId => Position.Id;

        public Geolocation Position { get; }

        public TaskModelLight Task { get; }

        /// <summary>
        /// With no task the marker is not clickable. An inactive task, or an active task without a
        /// geolocation, is clickable. An active task with a geolocation is clickable only when its
        /// started location equals this marker's position.
        /// </summary>
        public bool IsMarkerClickable
        {
            get
            {
                if (Task == null)
                {
                    return false;
                }

                if (Task.TaskState != TaskState.Active)
                {
                    return true;
                }

                if (Task?.Geolocation == null)
                {
                    return true;
                }

                return Task.StartedGeoLocation(out var startedGeoLocation) && startedGeoLocation.Equals(Position);
            }
        }
    }
}
