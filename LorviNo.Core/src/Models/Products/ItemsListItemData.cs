/*
 * Data row for a list item tied to a command id, with a name, value, location, a code flag and
 * custom texts for the scanned and not-scanned states.
 */
using System;

namespace LorviNo.Core.Models.Products
{
    public class ItemsListItemData
    {
        public int Id { get; set; }
        public Guid MobileId { get; set; }
        public string Name { get; set; }
        public string Value { get; set; }
        public string Location { get; set; }
        public int CommandId { get; set; }
        public bool IsCode { get; set; }
        public string CustomNotScannedText { get; set; }
        public string CustomScannedText { get; set; }

        public ItemsListItemData() : base()
        {
            // Every instance gets a new random Guid, so new rows do not share a MobileId unless it
            // is reassigned.
            MobileId = Guid.NewGuid();
        }
    }
}
