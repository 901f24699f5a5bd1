using System;
using System.Collections.Generic;
using Realms;
using LorviNo.Database.Models.Base;

namespace LorviNo.Database.Models.Tasks
{
    /// <summary>
    /// Realm-persisted task step, keyed by MobileId; CommandId, TaskId and LocationId are plain
    /// ints rather than object links.
    /// </summary>
    public class TaskCommandDto : RealmObject, IDtoEntity
    {
        private int _type;

        [PrimaryKey]
        public string MobileId { get; set; }
        public int CommandId { get; set; }
        public int TaskId { get; set; }
        public int LocationId { get; set; }

        //one to one relation (has a relationship)
        public TaskCommandDataDto Data { get; set; }

        //one to many relation
        public IList<NextCommandRelationDto> NextCommandRelation { get; } // make sure no set is defined (IList<ItemDto> ItemDto { get; set; }) will throw error

        //string array implementation with realm
        public IList<string> ExamplesPhotos { get; }

        public int? CommandGroupId { get; set; }
        /// <summary>
        /// For questions and answers
        /// </summary>
        public bool HasAdditionalComment { get; set; }
        public string Answer { get; set; }
        public bool IsRequired { get; set; }
        /// <summary>
        /// For information types 
        /// </summary>
        public int Type { get => _type; set => _type = value; }

        /// <summary>
        /// Defaults to MinValue so a step that was never edited sorts before any real edit time.
        /// </summary>
        public DateTimeOffset LastEditDate { get; set; } = DateTimeOffset.MinValue;
        public bool IsUploaded { get; set; }

        public bool IsCompleted { get; set; }
        public int? DuplicateCommandId { get; set; }

        public TaskCommandDto()
        {

        }

        /// <summary>
        /// Assigns the get-only lists in the constructor; Realm collection properties must have no
        /// setter.
        /// </summary>
        public TaskCommandDto(IList<NextCommandRelationDto> nextCommandRelation, List<string> examplesPhotos)
        {
            NextCommandRelation = nextCommandRelation;
            ExamplesPhotos = examplesPhotos;
        }
    }
}
