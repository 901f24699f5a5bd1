/*
 * Region variant whose area is described by a list of geolocation points, in addition to the name,
 * center, state, photo and prize kept by the base Region.
 */
using System.Collections.Generic;
using LorviNo.Core.Data.DataStructures;
using LorviNo.Core.Data.Models;

namespace LorviNo.Core.Models.Tasks
{
    public class CoordinatesRegion : Region
    {
        public CoordinatesRegion(
            string name,
            Geolocation regionCenter,
            TaskState regionState,
            string regionPhoto,
            decimal totalPrize,
            IList<Geolocation> coordinates) : base(name, regionCenter, regionState, regionPhoto, totalPrize)
        {
            this.Coordinates = coordinates;
        }

        public IList<Geolocation> Coordinates { get; }
    }
}
