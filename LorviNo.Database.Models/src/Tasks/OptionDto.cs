/*
 * Realm-stored choice belonging to a form input, with a backend id, mapping value, label, optional
 * command id and selection flag; no constructor here fills its MobileId key.
 */
using Realms;
using LorviNo.Database.Models.Base;

namespace LorviNo.Database.Models.Tasks
{
    public class OptionDto : RealmObject, IDtoEntity
    {
        [PrimaryKey]
        [Preserve]
        public string MobileId { get; set; }

        [Preserve]
        public int BackendId { get; set; }

        [Preserve]
        public string MappingValue { get; set; }

        [Preserve]
        public string Label { get; set; }

        [Preserve]
        public int? AssignedCommandId { get; set; }

        [Preserve]
        public bool IsSelected { get; set; }
    }
}
