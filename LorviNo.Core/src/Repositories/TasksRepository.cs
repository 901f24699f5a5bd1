/*
 * Maps task records between the network type TaskModelLightResponse and the storage row
 * TaskModelLightDto, and persists them through GenericStorage. Store turns each record into a row
 * and looks for a stored row with the same BackendId. Rows with no match are inserted. Matched
 * rows take over the stored row's MobileId and are updated, so a task keeps its local id across
 * syncs. GetToRemove picks stored rows that are missing from a fresh set of records. ToDto and
 * ToEntity are near inverses: decimals become doubles, enums become ints, TaskTime becomes whole
 * milliseconds, and private helpers convert the nested locations, cycles and dynamic values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LorviNo.Core.Data.Models;
using LorviNo.Core.Extensions.Tasks;
using LorviNo.Core.Repositories.Contracts;
using LorviNo.Database.DAL.Base;
using LorviNo.Database.Models.Base;
using LorviNo.Database.Models.Tasks;
using LorviNo.Networking.Models.Responses.Tasks;

namespace LorviNo.Core.Repositories
{
    public class TasksRepository : Repository<TaskModelLightResponse, TaskModelLightDto>, ITasksRepository
    {
        public TasksRepository(IGenericStorage genericStorage) : base(genericStorage)
        {
        }

        /// <summary>
        /// Returns records rebuilt from the rows just written, so each carries the MobileId it was
        /// stored under rather than the one passed in.
        /// </summary>
        public override List<TaskModelLightResponse> Store(IList<TaskModelLightResponse> entities)
        {
            var dtos = entities.Select(ToDto).ToList();

            var toStore = new List<TaskModelLightDto>();
            var toUpdate = new List<TaskModelLightDto>();

            foreach (var dto in dtos)
            {
                // Storage is queried and scanned again for every record. Inserts happen only after
                // the loop, so two incoming records with the same new BackendId both land in
                // toStore.
                var existing = GenericStorage.Find<TaskModelLightDto>().FirstOrDefault(d => d.BackendId == dto.BackendId);

                if (existing == null)
                {
                    toStore.Add(dto);
                    continue;
                }

                // Overwrites the GUID that ToDto may have just generated, so an existing row keeps
                // the local id it was first stored with.
                dto.MobileId = existing.MobileId;
                toUpdate.Add(dto);
            }

            GenericStorage.InsertAll(toStore, true);
            GenericStorage.UpdateAll(toUpdate);

            return dtos.Select(ToEntity).ToList();
        }

        /// <summary>
        /// Selects stored rows whose BackendId matches none of the given records. For example,
        /// stored ids 1, 2, 3 checked against records 2, 3 give only the row with id 1. An empty
        /// records list selects every row.
        /// </summary>
        protected override List<TaskModelLightDto> GetToRemove(List<TaskModelLightDto> dtos,
            List<TaskModelLightResponse> entities)
        {
            var toRemove = new List<TaskModelLightDto>();

            foreach (var dto in dtos)
            {
                var existing = entities.FirstOrDefault(e => e.BackendId == dto.BackendId);

                if (existing == null)
                    toRemove.Add(dto);
            }

            return toRemove;
        }

        /// <summary>
        /// RequiredTrainings, Locations and Cycles are read without a null check, so the row must
        /// have all three set. DynamicValues and AgentDynamicValues may be null and then stay null.
        /// TaskTime is turned back from milliseconds, so 90000 gives 1 minute 30 seconds.
        /// </summary>
        protected override TaskModelLightResponse ToEntity(TaskModelLightDto dto)
        {
            var entity = new TaskModelLightResponse
            {
                MobileId = dto.EnsureMobileDatabaseIdIsSet(),
                RequiredTrainings = dto.RequiredTrainings.ToList(),
                IsCyclical = dto.IsCyclical,
                IsTaskForToday = dto.IsTaskForToday,
                CommandsCount = dto.CommandsCount,
                CashReward = (decimal) dto.CashReward,
                Description = dto.Description,
                ExpirationDate = dto.ExpirationDate,
                ExpReward = dto.ExpReward,
                BackendId = dto.BackendId,
                Name = dto.Name,
                ReservationDate = dto.ReservationDate,
                ShopAvatarUrl = dto.ShopAvatarUrl,
                TaskState = (TaskState) dto.TaskState,
                TaskTime = TimeSpan.FromMilliseconds(dto.TaskTime),
                TaskType = (TaskType) dto.TaskType,
                Tooltip = dto.Tooltip,
                LocationResponse = dto?.Locations.Select(ToLocationEntity).ToList(),
                StartedLocationId = dto.StartedLocationId,
                ClosestLocationId = dto.ClosestLocationId,
                Cycles = dto.Cycles.Select(ToCycleEntity).ToList(),
                DynamicValues = dto.DynamicValues?.Select(ToDynamicValuesEntity).ToList(),
                AgentDynamicValues = dto.AgentDynamicValues?.Select(ToDynamicValuesEntity).ToList()
            };

            return entity;
        }

        /// <summary>
        /// Converts the stored doubles back to decimals. An explicit double-to-decimal cast throws
        /// OverflowException for NaN, infinity or values outside decimal range.
        /// </summary>
        private LocationResponse ToLocationEntity(LocationDto locationDto)
        {
            var entity = new LocationResponse
            {
                MobileId = locationDto.EnsureMobileDatabaseIdIsSet(),
                Address = locationDto.Address,
                BackendId = locationDto.BackendId,
                Latitude = (decimal) locationDto.Latitude,
                Longitude = (decimal) locationDto.Longitude,
                Radius = (decimal) locationDto.Radius,
                Name = locationDto.Name,
                AvatarUrl = locationDto.AvatarUrl
            };

            return entity;
        }

        /// <summary>
        /// Copies the hour fields and the seven weekday flags one to one. No id is carried over.
        /// </summary>
        private TaskCycleResponse ToCycleEntity(TaskCycleDto cycleDto)
        {
            return new TaskCycleResponse
            {
                StartHour = cycleDto.StartHour,
                EndHour = cycleDto.EndHour,
                FinishedHour = cycleDto.FinishedHour,
                Mondays = cycleDto.Mondays,
                Tuesdays = cycleDto.Tuesdays,
                Wednesdays = cycleDto.Wednesdays,
                Thursdays = cycleDto.Thursdays,
                Fridays = cycleDto.Fridays,
                Saturdays = cycleDto.Saturdays,
                Sundays = cycleDto.Sundays
            };
        }

        /// <summary>
        /// A null entry maps to null rather than being dropped, so the converted list keeps the
        /// same length and order.
        /// </summary>
        private DynamicValuesResponse ToDynamicValuesEntity(DynamicValuesDto dvDto)
        {
            if (dvDto == null)
                return null;

            return new DynamicValuesResponse
            {
                Id = dvDto.Id,
                Label = dvDto.Label,
                DynamicValue1 = dvDto.DynamicValue1,
                DynamicValue2 = dvDto.DynamicValue2,
                DynamicValue3 = dvDto.DynamicValue3,
                DynamicValue4 = dvDto.DynamicValue4,
                DynamicValue5 = dvDto.DynamicValue5,
                DynamicValue6 = dvDto.DynamicValue6,
                DynamicValue7 = dvDto.DynamicValue7,
                DynamicValue8 = dvDto.DynamicValue8,
                DynamicValue9 = dvDto.DynamicValue9,
                DynamicValue10 = dvDto.DynamicValue10,
                DynamicValue11 = dvDto.DynamicValue11,
                DynamicValue12 = dvDto.DynamicValue12,
                DynamicValue13 = dvDto.DynamicValue13,
                DynamicValue14 = dvDto.DynamicValue14,
                DynamicValue15 = dvDto.DynamicValue15,
                DynamicValue16 = dvDto.DynamicValue16,
                DynamicValue17 = dvDto.DynamicValue17,
                DynamicValue18 = dvDto.DynamicValue18,
                DynamicValue19 = dvDto.DynamicValue19,
                DynamicValue20 = dvDto.DynamicValue20
            };
        }

        /// <summary>
        /// Nested collections use null propagation, so a missing list on the record reaches the row
        /// constructor as null. An empty list becomes an empty list.
        /// </summary>
        protected override TaskModelLightDto ToDto(TaskModelLightResponse entity)
        {
            var locations = entity.LocationResponse?.Select(ToLocationDto).ToList();
            var requiredTrainings = entity.RequiredTrainings;
            var cycles = entity.Cycles?.Select(ToCycleDto).ToList();
            var dynamicValues = entity.DynamicValues?.Select(ToDynamicValuesDto).ToList();
            var agentDynamicValues = entity.AgentDynamicValues?.Select(ToDynamicValuesDto).ToList();

            var dto = new TaskModelLightDto(locations, requiredTrainings, cycles, dynamicValues, agentDynamicValues)
            {
                CommandsCount = entity.CommandsCount,
                IsCyclical = entity.IsCyclical,
                IsTaskForToday = entity.IsTaskForToday,
                CashReward = (double) entity.CashReward,
                Description = entity.Description,
                ExpirationDate = entity.ExpirationDate != DateTimeOffset.MinValue ? entity.ExpirationDate : null,
                ExpReward = entity.ExpReward,
                BackendId = entity.BackendId,
                Name = entity.Name,
                ReservationDate = entity.ReservationDate,
                ShopAvatarUrl = entity.ShopAvatarUrl,
                TaskState = (int) entity.TaskState,
                TaskTime = (int) entity.TaskTime.TotalMilliseconds,
                TaskType = (int) entity.TaskType,
                Tooltip = entity.Tooltip,
                StartedLocationId = entity.StartedLocationId,
                ClosestLocationId = entity.ClosestLocationId
            };

            // A fresh GUID is only a placeholder for rows that already exist, because Store
            // replaces it with the stored MobileId. It survives only for rows that are inserted.
            if (string.IsNullOrEmpty(entity.MobileId))
            {
                dto.MobileId = Guid.NewGuid().ToString();
            }
            else
            {
                dto.MobileId = entity.MobileId;
            }

            return dto;
        }

        /// <summary>
        /// Converts decimals to doubles, which can lose digits beyond about 15 to 17 significant
        /// figures. The location keeps its own MobileId, or gets a new GUID when it has none.
        /// </summary>
        private LocationDto ToLocationDto(LocationResponse location)
        {
            var locationDto = new LocationDto
            {
                Address = location.Address,
                BackendId = location.BackendId,
                Latitude = (double) location.Latitude,
                Longitude = (double) location.Longitude,
                Radius = (double) location.Radius,
                Name = location.Name,
                AvatarUrl = location.AvatarUrl,
                MobileId = location.MobileId
            };

            if (String.IsNullOrEmpty(location.MobileId))
            {
                locationDto.MobileId = Guid.NewGuid().ToString();
            }
            return locationDto;
        }

        /// <summary>
        /// Straight field copy, the inverse of ToCycleEntity.
        /// </summary>
        private TaskCycleDto ToCycleDto(TaskCycleResponse cycle)
        {
            var cycleDto = new TaskCycleDto
            {
                StartHour = cycle.StartHour,
                EndHour = cycle.EndHour,
                FinishedHour = cycle.FinishedHour,
                Mondays = cycle.Mondays,
                Tuesdays = cycle.Tuesdays,
                Wednesdays = cycle.Wednesdays,
                Thursdays = cycle.Thursdays,
                Fridays = cycle.Fridays,
                Saturdays = cycle.Saturdays,
                Sundays = cycle.Sundays
            };
            return cycleDto;
        }

        /// <summary>
        /// Null entries are passed through as null, mirroring ToDynamicValuesEntity.
        /// </summary>
        private DynamicValuesDto ToDynamicValuesDto(DynamicValuesResponse dvResponse)
        {
            if (dvResponse == null)
                return null;

            return new DynamicValuesDto
            {
                Id = dvResponse.Id,
                Label = dvResponse.Label,
                DynamicValue1 = dvResponse.DynamicValue1,
                DynamicValue2 = dvResponse.DynamicValue2,
                DynamicValue3 = dvResponse.DynamicValue3,
                DynamicValue4 = dvResponse.DynamicValue4,
                DynamicValue5 = dvResponse.DynamicValue5,
                DynamicValue6 = dvResponse.DynamicValue6,
                DynamicValue7 = dvResponse.DynamicValue7,
                DynamicValue8 = dvResponse.DynamicValue8,
                DynamicValue9 = dvResponse.DynamicValue9,
                DynamicValue10 = dvResponse.DynamicValue10,
                DynamicValue11 = dvResponse.DynamicValue11,
                DynamicValue12 = dvResponse.DynamicValue12,
                DynamicValue13 = dvResponse.DynamicValue13,
                DynamicValue14 = dvResponse.DynamicValue14,
                DynamicValue15 = dvResponse.DynamicValue15,
                DynamicValue16 = dvResponse.DynamicValue16,
                DynamicValue17 = dvResponse.DynamicValue17,
                DynamicValue18 = dvResponse.DynamicValue18,
                DynamicValue19 = dvResponse.DynamicValue19,
                DynamicValue20 = dvResponse.DynamicValue20
            };
        }
    }
}
