/*
 * Plain data holder with an identifier, a label and twenty string slots numbered 1 to 20. Nothing
 * here gives the slots a meaning or checks them, so any slot may be null.
 */
namespace LorviNo.Core.Models.Tasks
{
    public class DynamicValues
    {
        public int Id { get; set; }

        public string Label { get; set; }

        /// <summary>
        /// Slots are separate properties, not a collection, so reading one by position means
        /// picking its property by name.
        /// </summary>
        public string DynamicValue1 { get; set; }

        public string DynamicValue2 { get; set; }

        public string DynamicValue3 { get; set; }

        public string DynamicValue4 { get; set; }

        public string DynamicValue5 { get; set; }

        public string DynamicValue6 { get; set; }

        public string DynamicValue7 { get; set; }

        public string DynamicValue8 { get; set; }

        public string DynamicValue9 { get; set; }

        public string DynamicValue10 { get; set; }

        public string DynamicValue11 { get; set; }

        public string DynamicValue12 { get; set; }

        public string DynamicValue13 { get; set; }

        public string DynamicValue14 { get; set; }

        public string DynamicValue15 { get; set; }

        public string DynamicValue16 { get; set; }

        public string DynamicValue17 { get; set; }

        public string DynamicValue18 { get; set; }

        public string DynamicValue19 { get; set; }

        public string DynamicValue20 { get; set; }
    }
}
