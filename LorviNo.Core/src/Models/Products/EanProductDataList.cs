/*
 * Groups a list of EanProductData with a Guid MobileId, a last edit timestamp and an integer
 * CommandId.
 */
using System;
using System.Collections.Generic;

namespace LorviNo.Core.Models.Products
{
    public class EanProductDataList
    {
        public Guid MobileId { get; set; }
        public DateTimeOffset LastEditDate { get; set; }
        public List<EanProductData> ProductDataList { get; set; }
        public int CommandId { get; set; }
    }
}
