/*
 * Converts between EanProductDataList entities and their stored EanProductDataListDto form,
 * including each nested EanProductData item, so the generic base repository can store, read and
 * delete whole lists. The private item-level ToEntity and ToDto are overloads that the list-level
 * overrides apply to every item through Select. A list's identity for deletion is its CommandId,
 * which GetToRemove compares when the base RemoveAllBut runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LorviNo.Core.Extensions.Tasks;
using LorviNo.Core.Models.Products;
using LorviNo.Core.Models.Tasks;
using LorviNo.Core.Repositories.Contracts;
using LorviNo.Database.DAL.Base;
using LorviNo.Database.Models.Tasks;

namespace LorviNo.Core.Repositories
{
    public class ProductEansListRepository : Repository<EanProductDataList, EanProductDataListDto>, IProductEansListRepository
    {
        public ProductEansListRepository(IGenericStorage genericStorage) : base(genericStorage)
        {
        }

        /// <summary>
        /// Guid.Parse throws a FormatException when the string returned by
        /// EnsureMobileDatabaseIdIsSet is not a valid GUID, so one bad item id fails the conversion
        /// of its whole list.
        /// </summary>
        EanProductData ToEntity(EanProductDataDto dto)
        {
            return new EanProductData
            {
                Ean = dto.Ean,
                ProductName = dto.ProductName,
                MobileId = Guid.Parse(dto.EnsureMobileDatabaseIdIsSet())
            };
        }

        EanProductDataDto ToDto(EanProductData entity)
        {
            return new EanProductDataDto()
            {
                Ean = entity.Ean,
                ProductName = entity.ProductName,
                MobileId = entity.MobileId.ToString(),
            };
        }

        /// <summary>
        /// Returns each stored list whose CommandId matches no kept entity; with stored CommandIds
        /// 1, 2 and 3 and kept entities carrying only 2, the lists with 1 and 3 are returned for
        /// deletion.
        /// </summary>
        protected override List<EanProductDataListDto> GetToRemove(List<EanProductDataListDto> dtos, List<EanProductDataList> entities)
        {
            var toReturn = new List<EanProductDataListDto>();

            foreach (var dto in dtos)
            {
                var entity = entities.FirstOrDefault(e => e.CommandId == dto.CommandId);

                if (entity == null)
                {
                    toReturn.Add(dto);
                }
            }

            return toReturn;
        }

        protected override EanProductDataList ToEntity(EanProductDataListDto dto)
        {
            return new EanProductDataList
            {
                CommandId = dto.CommandId,
                LastEditDate = dto.LastEditDate,
                MobileId = Guid.Parse(dto.EnsureMobileDatabaseIdIsSet()),
                ProductDataList = dto.ProductDataDtos.Select(ToEntity).ToList(),
            };
        }

        protected override EanProductDataListDto ToDto(EanProductDataList entity)
        {
            // Items are converted first and passed to the DTO constructor, and the list's own
            // fields are set afterwards in the initializer.
            return new EanProductDataListDto(entity.ProductDataList.Select(ToDto).ToList())
            {
                CommandId = entity.CommandId,
                LastEditDate = entity.LastEditDate,
                MobileId = entity.MobileId.ToString()
            };
        }
    }
}
