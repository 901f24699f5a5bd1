/*
 * Realm object pairing an integer type with a list of form group details; with no constructor,
 * MobileId stays null until set.
 */
using Realms;
using System;
using System.Collections.Generic;
using LorviNo.Database.Models.Base;

namespace LorviNo.Database.Models.Tasks
{
    public class TaskCommandDuplicateItemDto : RealmObject, IDtoEntity
    {
        [PrimaryKey]
        [Preserve]
        public string MobileId { get; set; }

        [Preserve]
        public int Type { get; set; }

        [Preserve]
        public IList<FormGroupDetailDto> Details { get; }
    }
}
