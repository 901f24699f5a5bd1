/*
 * A Realm-stored location keyed by MobileId, holding the back-end id, a name, an address, an
 * avatar link, and a point with a radius.
 */
using Realms;
using LorviNo.Database.Models.Base;

namespace LorviNo.Database.Models.Tasks
{
    public class LocationDto : RealmObject, IDtoEntity
    {
        [PrimaryKey]
        public string MobileId { get; set; }
        public int BackendId { get; set; }
        public string Name { get; set; }
        public string Address { get; set; }
        public double Latitude { get; set; }
        public double Longitude { get; set; }
        public double Radius { get; set; }
        public string AvatarUrl { get; set; }
    }
}
