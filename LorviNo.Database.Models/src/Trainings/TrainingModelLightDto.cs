/*
 * Holds a Realm-persisted summary of a training, keyed by a string mobile id alongside an integer
 * backend id, with rewards, texts, dates, timing codes and a list of locations. Instances are
 * built empty by Realm or with a prepared location list.
 */
using System;
using System.Collections.Generic;
using LorviNo.Database.Models.Base;
using Realms;
using System.Reflection;
using LorviNo.Database.Models.Tasks;

namespace LorviNo.Database.Models.Trainings
{
    [Preserve(AllMembers = true)]
    public class TrainingModelLightDto : RealmObject, IDtoEntity
    {
        /// <summary>
        /// Parameterless constructor that Realm uses when it creates instances while reading.
        /// </summary>
        [Preserve]
        public TrainingModelLightDto() { }

        public TrainingModelLightDto(IList<LocationDto> locations)
        {
            Locations = locations;
        }

        /// <summary>
        /// Primary key, so two stored objects of this type cannot share one value.
        /// </summary>
        [PrimaryKey]
        [Preserve]
        public string MobileId { get; set; }

        [Preserve]
        public int BackendId { get; set; }

        /// <summary>
        /// Get-only, as Realm requires for list properties; callers change its items rather than
        /// replacing the list.
        /// </summary>
        [Preserve]
        public IList<LocationDto> Locations { get; }

        [Preserve]
        public double CashReward { get; set; }

        [Preserve]
        public int ExpReward { get; set; }

        [Preserve]
        public string Name { get; set; }

        [Preserve]
        public string Description { get; set; }

        [Preserve]
        public string ShopAvatarUrl { get; set; }

        [Preserve]
        public DateTimeOffset? ExpirationDate { get; set; }

        [Preserve]
        public DateTimeOffset? ReservationDate { get; set; }

        [Preserve]
        public long TaskTime { get; set; }

        [Preserve]
        public int TaskType { get; set; }

        [Preserve]
        public int TaskState { get; set; }

        [Preserve]
        public string Tooltip { get; set; }

        [Preserve]
        public int CommandsCount { get; set; }

        [Preserve]
        public int TrainingLevel { get; set; }

        /// <summary>
        /// Always reports this class's metadata, taken from TypeInfoHelper.
        /// </summary>
        public TypeInfo GetTypeInfo()
        {
            return TypeInfoHelper.GetInfo<TrainingModelLightDto>();
        }
    }
}
