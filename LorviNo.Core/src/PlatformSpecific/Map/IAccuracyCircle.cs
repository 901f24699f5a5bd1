/*
 * The map circle that shows location accuracy. It is updated from a Geolocation, recoloured per
 * TaskState and cleared by Reset.
 */
using LorviNo.Core.Data.DataStructures;
using LorviNo.Core.Data.Models;

namespace LorviNo.Core.PlatformSpecific.Map
{
    public interface IAccuracyCircle
    {
        void UpdateSelfAccuracy(Geolocation location);
        void ChangeFillColorOfAccuracyCircle(TaskState taskState);
        void Reset();
    }
}
