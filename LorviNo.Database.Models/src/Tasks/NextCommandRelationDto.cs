/*
 * Realm-stored link from an optional option id to an optional next command id, keyed by a GUID
 * string set at construction.
 */
using Realms;
using System;
using LorviNo.Database.Models.Base;

namespace LorviNo.Database.Models.Tasks
{
    public class NextCommandRelationDto: RealmObject, IDtoEntity
    {
        public NextCommandRelationDto()
        {
            MobileId = Guid.NewGuid().ToString();
        }

        [PrimaryKey]
        public string MobileId { get; set; }
        /// <summary>
        /// Both ids are nullable, so either side may be absent.
        /// </summary>
        public int? OptionId { get; set; }
        public int? NextCommandId { get; set; }
    }
}
