/*
 * Holds a quantity typed against a price mask and marks the task complete once the value is
 * neither empty nor the bare mask. Setting Input derives both the masked Input and the formatted
 * Quantity from the typed text.
 */
using System;
using System.Globalization;
using LorviNo.Core.Extensions.DotNet;
using LorviNo.Core.Resources;
using LorviNo.Models.Commands;

namespace LorviNo.Core.Models.Tasks.Command
{
    public class TaskCommandQuantity : TaskCommand
    {
        private string _quantity;
        private string _input;

        public TaskCommandQuantity()
        {
            OptionType = OptionType.Quantity;
        }

        public string Quantity
        {
            get => _quantity;
            set
            {
                _quantity = value;
                IsCompleted = VerifyQuantity();
                OnPropertyChanged("Quantity");
            }
        }

        public string Input
        {
            get => _input;
            set
            {
                // Input keeps the typed text trimmed to the mask, while Quantity is formatted
                // separately from the same raw value.
                _input = value.TrimToMask(UserInterface.Price_Mask);
                // This goes through the Quantity setter, so IsCompleted and the Quantity
                // notification are updated here.
                Quantity = value.FormatAsPrice(false);
                OnPropertyChanged("Input");
            }
        }

        public string Unit { get; set; }

        public int CommandQuantityId { get; set; }

        public int CommandPriceId { get; set; }

        public bool IsUnitPrice { get; set; }

        private bool VerifyQuantity()
        {
            if (string.IsNullOrEmpty(_quantity))
            {
                return false;
            }

            // The bare mask, with its comma swapped for the current culture's currency decimal
            // separator, counts as unfilled and never completes the task.
            return _quantity != UserInterface.Price_Mask.Replace(",", CultureInfo.CurrentCulture.NumberFormat.CurrencyDecimalSeparator);
        }
    }
}
