/*
 * Realm-stored record of one additional EAN parameter, holding an integer id, a name, a byte type
 * code and flags for whether it is needed and obligatory.
 */
using System;
using Realms;
using LorviNo.Database.Models.Base;

namespace LorviNo.Database.Models.Tasks
{
    public class EanAdditionalParameterDto : RealmObject, IDtoEntity
    {
        [Preserve]
        [PrimaryKey]
        public string MobileId { get; set; }

        [Preserve]
        public int Id { get; set; }

        [Preserve]
        public string Name { get; set; }

        [Preserve]
        public byte Type { get; set; }

        [Preserve]
        public bool Needed { get; set; }

        [Preserve]
        public bool Obligatory { get; set; }
    }
}
