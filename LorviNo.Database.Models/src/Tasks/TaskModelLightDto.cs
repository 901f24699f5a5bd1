/*
 * Defines the Realm-stored form of a task: scalar task data keyed by MobileId, plus lists of
 * locations, required training ids, cycles and dynamic values.
 */
using System;
using System.Collections.Generic;
using Realms;
using LorviNo.Database.Models.Base;

namespace LorviNo.Database.Models.Tasks
{
    public class TaskModelLightDto : RealmObject, IDtoEntity
    {
        /// <summary>
        /// MobileId is the Realm primary key, so GenericStorage.Get finds tasks by it and upserts
        /// replace the object with the same MobileId.
        /// </summary>
        [PrimaryKey]
        public string MobileId { get; set; }
        public int BackendId { get; set; }
        public IList<LocationDto> Locations { get; }
        public double CashReward { get; set; }
        public int ExpReward { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public string ShopAvatarUrl { get; set; }
        public DateTimeOffset? ExpirationDate { get; set; }
        public DateTimeOffset? ReservationDate { get; set; }
        public long TaskTime { get; set; }
        public int TaskType { get; set; }
        public int TaskState { get; set; }
        public string Tooltip { get; set; }
        public int CommandsCount { get; set; }
        public IList<int> RequiredTrainings { get; }
        public int? StartedLocationId { get; set; }
        public bool IsCyclical { get; set; }
        public int ClosestLocationId { get; set; }
        public bool IsTaskForToday { get; set; }
        public IList<TaskCycleDto> Cycles { get; }
        public IList<DynamicValuesDto> DynamicValues { get; }
        public IList<DynamicValuesDto> AgentDynamicValues { get; }

        /// <summary>
        /// This parameterless constructor is the one GenericStorage's new() constraint requires;
        /// [Preserve] keeps the linker from stripping it.
        /// </summary>
        [Preserve]
        public TaskModelLightDto() { }

        /// <summary>
        /// The list properties have no setter, so this constructor is the only code here that
        /// assigns them; scalar fields are still set through their setters.
        /// </summary>
        public TaskModelLightDto(IList<LocationDto> locations, IList<int> requiredTrainings, IList<TaskCycleDto> cycles,
            IList<DynamicValuesDto> dynamicValues, IList<DynamicValuesDto> agentDynamicValues)
        {
            Locations = locations;
            RequiredTrainings = requiredTrainings;
            Cycles = cycles;
            DynamicValues = dynamicValues;
            AgentDynamicValues = agentDynamicValues;
        }
    }
}
