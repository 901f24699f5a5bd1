/*
 * Presentation model for numeric price commands: Initialized keeps only the digits of the stored
 * answer in Input and formats them into Price, which Answer returns.
 */
using System.Linq;
using LorviNo.Core.Data.Models;
using LorviNo.Core.Extensions.DotNet;

namespace LorviNo.Core.Models.Tasks.Command.PresentationModels
{
    [TaskCommandPresentationModel(CommandType.Nummeric)]
    public class TaskCommandPricePresentationModel : BaseTaskCommandPresentationModel
    {
        private string _answer;
        
        public override string Answer
        {
            get => Price;
            set => base.Answer = _answer = value;
        }
        public string Input { get; internal set; }
        public string Price { get; internal set; }
        public string Label { get; set; }
        
        public override void Initialized()
        {
            // An empty label falls back to "PLN", even when no answer is stored.
            if (string.IsNullOrEmpty(Label))
                Label = "PLN";
            
            if (_answer is null)
                return;

            // Every non-digit is dropped, so "12,50" becomes "1250" before formatting.
            var input = new string((_answer.ToCharArray().Where(char.IsDigit)).ToArray());

            Input = input;
            Price = StringExtensions.FormatAsPrice(Input, true);
            base.Initialized();
        }
    }
}
