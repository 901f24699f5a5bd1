/*
 * Collects a refund amount: Input strips leading zeros and formats the rest into Price, whose
 * setter also stores it as the model's answer and recomputes completion. Completion needs a price
 * that parses as a number and lies within the model's MinAmount and MaxAmount, and Response
 * returns that same price string.
 */
using LorviNo.Core.Data.Models;
using LorviNo.Core.Extensions.DotNet;
using LorviNo.Core.Models.Tasks.Command.PresentationModels;
using LorviNo.Models.Commands;

namespace LorviNo.Core.Models.Tasks.Command
{
    [BackendCommand(CommandType.RefundCommand)]
    public class TaskCommandRefund : TaskCommand<TaskCommandRefundPresentationModel>, IResponseToApi
    {
        public TaskCommandRefund()
        {
            OptionType = OptionType.Refund;
            // Currency is a plain property on the command, so this value is not stored in the
            // model.
            Currency = "PLN";
        }

        public string Price
        {
            get => Model.Price;
            set
            {
                Model.Price = value;
                // The answer sent is the formatted price string.
                Model.Answer = value;
                IsCompleted = VerifyPrice();
                OnPropertyChanged("Price");
            }
        }

        public string Input
        {
            get => Model.Input;
            set
            {
                // For "0050" the stored input is "50"; a null value stays null.
                Model.Input = value?.TrimStart('0');
                Price = Model.Input.FormatAsPrice();
                OnPropertyChanged("Input");
            }
        }

        public string Currency { get; set; }

        private bool VerifyPrice()
        {
            if (string.IsNullOrEmpty(Model.Price))
            {
                return false;
            }
            
            // Parsing uses the current culture, so a price with a foreign decimal separator may
            // fail and leave the step incomplete.
            if (!double.TryParse(Model.Price, out var price))
            {
                return false;
            }

            // Bounds are inclusive: with Min 10 and Max 50, both 10 and 50 pass.
            return price >= MinAmount && price <= MaxAmount;
        }

        /// <summary>
        /// Both bounds are whole numbers, compared against the parsed double in VerifyPrice.
        /// </summary>
        public int MinAmount
        {
            get => Model.MinAmount;
            set => Model.MinAmount = value;
        }

        public int MaxAmount
        {
            get => Model.MaxAmount;
            set => Model.MaxAmount = value;
        }
        
        public string Response()
        {
            return Price;
        }
    }
}
