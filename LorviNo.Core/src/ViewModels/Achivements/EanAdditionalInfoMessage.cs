/*
 * Messenger message that carries a product's name and id together with the list of items completed
 * for it. All three are read-only and set once in the constructor, and the list is kept as the
 * same reference the sender passed.
 */
using System.Collections.Generic;
using MvvmCross.Plugin.Messenger;
using LorviNo.Core.Models.Tasks;

namespace LorviNo.Core.ViewModels.Achivements
{
    public class EanAdditionalInfoMessage : MvxMessage
    {
        public int ProductId { get; }

        public string ProductName { get; }

        public List<ICompletionNeededItem> CompletedCommandsList { get; }

        public EanAdditionalInfoMessage(object sender, string productName, int productId, List<ICompletionNeededItem> completedCommandsList) : base(sender)
        {
            ProductName = productName;
            CompletedCommandsList = completedCommandsList;
            ProductId = productId;
        }
    }
}
