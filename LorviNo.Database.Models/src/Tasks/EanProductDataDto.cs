/*
 * Realm-persisted record, keyed by MobileId, that pairs an EAN code with a product name.
 */
using Realms;
using LorviNo.Database.Models.Base;

namespace LorviNo.Database.Models.Tasks
{
    public class EanProductDataDto : RealmObject, IDtoEntity
    {
        [PrimaryKey]
        public string MobileId { get; set; }
        public string Ean { get; set; }
        public string ProductName { get; set; }
    }
}
