/*
 * Presentation model for a refund-for-purchase command. It keeps the raw answer and, once
 * initialized, derives a digits-only input and a formatted price from it.
 */
namespace LorviNo.Core.Models.Tasks.Command.PresentationModels
{
    using System.Linq;
    using LorviNo.Core.Data.Models;
    using LorviNo.Core.Extensions.DotNet;
    using LorviNo.Core.Resources;
    using LorviNo.Networking.Models.Responses.Tasks.Command;

    [TaskCommandPresentationModel(CommandType.RefundForPurchaseCommand)]
    public class TaskCommandRefundPresentationModel : BaseTaskCommandPresentationModel
    {
        public int MinAmount { get; set; }
        public int MaxAmount { get; set; }

        public override string Answer
        {
            get => base.Answer;
            // Keeps a private copy for Initialized besides passing the value on to the base.
            set => base.Answer = _answer = value;
        }

        public string Input { get; set; }
        public string Price { get; set; }

        private string _answer;

        public override void Initialized()
        {
            // With no answer set, Input and Price keep whatever values they already had.
            if (_answer == null)
            {
                return;
            }

            // Drops every non-digit character; for example, "12,50" becomes "1250".
            var clearAnswer = new string(_answer.ToCharArray().Where(char.IsDigit).ToArray());

            Input = clearAnswer;
            Price = Input.FormatAsPrice();
        }
    }

}
