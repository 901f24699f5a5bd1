/*
 * Adapts the generic base repository to single EanProductData items, delegating both conversions
 * to extension methods and identifying stored items by their MobileId when choosing which ones to
 * delete.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LorviNo.Core.Extensions.Products;
using LorviNo.Core.Models.Products;
using LorviNo.Core.Repositories.Contracts;
using LorviNo.Database.DAL.Base;
using LorviNo.Database.Models.Tasks;

namespace LorviNo.Core.Repositories
{
    public class ProductEansRepository : Repository<EanProductData, EanProductDataDto>, 
        IProductEansRepository
    {
        public ProductEansRepository(IGenericStorage genericStorage) : base(genericStorage)
        {
        }

        protected override List<EanProductDataDto> GetToRemove(List<EanProductDataDto> dtos, List<EanProductData> entities)
        {
            var toReturn = new List<EanProductDataDto>();

            foreach (var dto in dtos)
            {
                // The stored MobileId string is parsed again for every entity compared, and a
                // value that is not a valid GUID throws instead of marking the item for removal.
                var entity = entities.FirstOrDefault(e => e.MobileId == Guid.Parse(dto.MobileId));

                if (entity == null)
                {
                    toReturn.Add(dto);
                }
            }

            return toReturn;
        }

        protected override EanProductData ToEntity(EanProductDataDto dto)
        {
            return dto.ToEntity();
        }

        protected override EanProductDataDto ToDto(EanProductData entity)
        {
            return entity.ToDto();
        }
    }
}
