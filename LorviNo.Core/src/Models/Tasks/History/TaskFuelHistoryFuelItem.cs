/*
 * One fuel entry in a history record: its type, display name and price.
 */
namespace LorviNo.Core.Models.Tasks.History
{
    public class TaskFuelHistoryFuelItem
    {
        public string FuelType { get; set; }

        public string FuelName { get; set; }

        public float FuelPrice { get; set; }
    }
}
