/*
 * Converts EAN product data between its database entity and its DTO, copying Ean and ProductName
 * and converting MobileId between a Guid and a string.
 */
using System;
using LorviNo.Core.Extensions.Tasks;
using LorviNo.Core.Models.Products;
using LorviNo.Database.Models.Tasks;

namespace LorviNo.Core.Extensions.Products
{
    public static class ProductEansExtensions
    {
        public static EanProductData ToEntity(this EanProductDataDto dto)
        {
            return new EanProductData
            {
                Ean = dto.Ean,
                ProductName = dto.ProductName,
                MobileId = Guid.Parse(dto.EnsureMobileDatabaseIdIsSet())
            };
        }

        public static EanProductDataDto ToDto(this EanProductData entity)
        {
            return new EanProductDataDto
            {
                Ean = entity.Ean,
                ProductName = entity.ProductName,
                MobileId = entity.MobileId.ToString()
            };
        }
    }
}
