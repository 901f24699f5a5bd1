/*
 * Region variant that adds an integer radius around the base center, plus a settable flag for
 * whether its map marker exists; the radius is fixed after construction.
 */
using LorviNo.Core.Data.DataStructures;
using LorviNo.Core.Data.Models;

namespace LorviNo.Core.Models.Tasks
{
    public class RadiusRegion : Region
    {
        public RadiusRegion(
            string name,
            Geolocation regionCenter,
            TaskState regionState,
            string regionPhoto,
            decimal totalPrize,
            int regionRadius) : base(name, regionCenter, regionState, regionPhoto, totalPrize)
        {
            this.RegionRadius = regionRadius;
        }

        public int RegionRadius { get; }

        public bool MarkerCreated { get; set; }
    }
}
