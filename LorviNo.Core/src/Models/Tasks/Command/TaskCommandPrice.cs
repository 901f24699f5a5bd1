/*
 * Holds a price answer in the presentation model: each typed value goes through Input, which
 * strips leading zeros and formats it into Price, and the Price setter recomputes completion
 * before raising notification. A price counts as entered only when it is non-empty and differs
 * from the culture-adjusted mask shown as the hint.
 */
using LorviNo.Core.Extensions.DotNet;
using System.Globalization;
using LorviNo.Core.Commands.Base;
using LorviNo.Core.Data.Models;
using LorviNo.Core.Models.Tasks.Command.PresentationModels;
using LorviNo.Core.Resources;
using LorviNo.Models.Commands;

namespace LorviNo.Core.Models.Tasks.Command
{
    [BackendCommand(CommandType.Price)]
    public class TaskCommandPrice : TaskCommand<TaskCommandPricePresentationModel>, IResponseToApi
    {
        public TaskCommandPrice()
        {
            OptionType = OptionType.Price;
        }

        public string Price
        {
            get => Model.Price;
            set
            {
                Model.Price = value;
                // Completion is recomputed on every set, even when the value has not changed.
                IsCompleted = VerifyPrice();
                OnPropertyChanged("Price");
            }
        }

        public string Input
        {
            get => Model.Input;
            set
            {
                // Leading zeros are dropped before formatting, so "007" becomes "7".
                Model.Input = value?.TrimStart('0');
                Price = Model.Input.FormatAsPrice();
                OnPropertyChanged("Input");
            }
        }

        public string Currency
        {
            get => Model.Label;
            set => Model.Label = value;
        }

        /// <summary>
        /// This string is built the same way as the check in VerifyPrice, so a price that only
        /// repeats the hint leaves the step incomplete.
        /// </summary>
        public string HintText => UserInterface.Price_Mask.Replace(",", CultureInfo.CurrentCulture.NumberFormat.CurrencyDecimalSeparator);

        private bool VerifyPrice()
        {
            if (string.IsNullOrEmpty(Model.Price))
            {
                return false;
            }

            // A price equal to the bare mask, with the culture's decimal separator swapped in for
            // the comma, counts as not entered.
            return Model.Price != UserInterface.Price_Mask.Replace(",", CultureInfo.CurrentCulture.NumberFormat.CurrencyDecimalSeparator);
        }

        public string Response()
        {
            // Returns the model's Answer field, not Price.
            return Model.Answer;
        }
    }
}
