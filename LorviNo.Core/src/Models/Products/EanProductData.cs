/*
 * Product record pairing an EAN code and a product name with a Guid MobileId.
 */
using System;

namespace LorviNo.Core.Models.Products
{
    public class EanProductData
    {
        public Guid MobileId { get; set; }
        public string Ean { get; set; }
        public string ProductName { get; set; }
    }
}
