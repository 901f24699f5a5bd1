/*
 * Stores trainings as TrainingModelLightDto rows while callers keep working with
 * TaskModelLightResponse. Store and GetToRemove follow the same BackendId matching as the task
 * repository. The row carries TrainingLevel but none of the locations, cycles, dynamic values,
 * required trainings, cyclical flag or today flag. Those fields are dropped on Store and come back
 * at their defaults from ToEntity.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LorviNo.Core.Data.Models;
using LorviNo.Core.Extensions.Tasks;
using LorviNo.Core.Repositories.Contracts;
using LorviNo.Database.DAL.Base;
using LorviNo.Database.Models.Trainings;
using LorviNo.Networking.Models.Responses.Tasks;

namespace LorviNo.Core.Repositories
{
    public class TrainingsRepository : Repository<TaskModelLightResponse, TrainingModelLightDto>, ITrainingsRepository
    {
        public TrainingsRepository(IGenericStorage genericStorage) : base(genericStorage)
        {
        }

        /// <summary>
        /// The lookup searches only training rows, so a task row with the same BackendId is never
        /// matched here. The returned records are rebuilt from the written rows.
        /// </summary>
        public override List<TaskModelLightResponse> Store(IList<TaskModelLightResponse> entities)
        {
            var dtos = entities.Select(ToDto).ToList();

            var toStore = new List<TrainingModelLightDto>();
            var toUpdate = new List<TrainingModelLightDto>();

            foreach (var dto in dtos)
            {
                // Storage is scanned again for each record. Duplicate new BackendIds in one call
                // are all inserted, because inserts happen only after the loop.
                var existing = GenericStorage.Find<TrainingModelLightDto>().FirstOrDefault(d => d.BackendId == dto.BackendId);

                if (existing == null)
                {
                    toStore.Add(dto);
                    continue;
                }

                dto.MobileId = existing.MobileId;
                toUpdate.Add(dto);
            }

            GenericStorage.InsertAll(toStore, true);
            GenericStorage.UpdateAll(toUpdate);

            return dtos.Select(ToEntity).ToList();
        }

        /// <summary>
        /// Stored training rows absent from the given records are chosen by BackendId. An empty
        /// records list selects them all.
        /// </summary>
        protected override List<TrainingModelLightDto> GetToRemove(List<TrainingModelLightDto> dtos,
            List<TaskModelLightResponse> entities)
        {
            var toRemove = new List<TrainingModelLightDto>();

            foreach (var dto in dtos)
            {
                var existing = entities.FirstOrDefault(e => e.BackendId == dto.BackendId);

                if (existing == null)
                    toRemove.Add(dto);
            }

            return toRemove;
        }

        /// <summary>
        /// Fields the row lacks, such as LocationResponse and Cycles, are left at the response
        /// type's defaults. TaskTime is rebuilt from the stored milliseconds.
        /// </summary>
        protected override TaskModelLightResponse ToEntity(TrainingModelLightDto dto)
        {
            var entity = new TaskModelLightResponse
            {
                TrainingLevel = dto.TrainingLevel,
                MobileId = dto.EnsureMobileDatabaseIdIsSet(),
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
                Tooltip = dto.Tooltip
            };

            return entity;
        }

        protected override TrainingModelLightDto ToDto(TaskModelLightResponse entity)
        {
            var dto = new TrainingModelLightDto();

            // A new GUID is set only when the record has no MobileId. Otherwise the record's MobileId
            // is kept, and Store replaces it with the stored row's when one exists.
            if (string.IsNullOrEmpty(entity.MobileId))
            {
                dto.MobileId = Guid.NewGuid().ToString();
            }
            else
            {
                dto.MobileId = entity.MobileId;
            }

            // MinValue means no expiry was set, so it is stored as null.
            dto.ExpirationDate = entity.ExpirationDate != DateTimeOffset.MinValue ? entity.ExpirationDate : null;
            dto.TrainingLevel = entity.TrainingLevel;
            dto.CommandsCount = entity.CommandsCount;
            dto.CashReward = (double) entity.CashReward;
            dto.Description = entity.Description;
            dto.ExpReward = entity.ExpReward;
            dto.BackendId = entity.BackendId;
            dto.Name = entity.Name;
            dto.ReservationDate = entity.ReservationDate;
            dto.ShopAvatarUrl = entity.ShopAvatarUrl;
            dto.TaskState = (int) entity.TaskState;
            // Fractional milliseconds are truncated. Spans longer than about 24.8 days do not fit
            // in an int.
            dto.TaskTime = (int) entity.TaskTime.TotalMilliseconds;
            dto.TaskType = (int) entity.TaskType;
            dto.Tooltip = entity.Tooltip;

            return dto;
        }
    }
}
