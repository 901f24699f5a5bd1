/*
 * Abstract base for map regions that holds a name, center, state, photo and total prize. The name,
 * center and photo are fixed at construction, while the state and prize can change later.
 */
using LorviNo.Core.Data.DataStructures;
using LorviNo.Core.Data.Models;

namespace LorviNo.Core.Models.Tasks
{
    public abstract class Region
    {
        public Region(
            string name,
            Geolocation regionCenter,
            TaskState regionState,
            string regionPhoto,
            decimal totalPrize)
        {
            Name = name;
            RegionCenter = regionCenter;
            RegionState = regionState;
            RegionPhoto = regionPhoto;
            TotalPrize = totalPrize;
        }

        public string Name { get; }

        public Geolocation RegionCenter { get; }

        public TaskState RegionState { get; set; }

        public string RegionPhoto { get; }

        public decimal TotalPrize { get; set; }
    }
}
