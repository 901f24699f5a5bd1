/*
 * Region variant located only by its center point; it adds no members and passes every constructor
 * argument straight to the base Region.
 */
using LorviNo.Core.Data.DataStructures;
using LorviNo.Core.Data.Models;

namespace LorviNo.Core.Models.Tasks
{
    public class PointRegion : Region
    {
        public PointRegion(
            string name,
            Geolocation regionCenter,
            TaskState regionState,
            string regionPhoto,
            decimal totalPrize) : base(name, regionCenter, regionState, regionPhoto, totalPrize)
        {
        }
    }
}
