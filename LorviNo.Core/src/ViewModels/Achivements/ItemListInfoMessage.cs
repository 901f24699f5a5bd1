/*
 * Messenger message carrying a product's details and the commands completed for it.
 * ItemsListViewModel publishes it once all of the item's commands are done.
 */
using MvvmCross.Plugin.Messenger;
using System.Collections.Generic;
using LorviNo.Core.Models.Tasks.Command;

namespace LorviNo.Core.ViewModels.Achivements
{
	public class ItemListInfoMessage : MvxMessage
    {
        public int ProductId { get; }
        public string ProductName { get; }
        public string ProductValue { get; }
        public string ProductLocation { get; }
        public bool IsFound { get; }
        public bool IsNew { get; }
        public List<TaskCommand> CompletedCommandsList { get; }

        /// <summary>
        /// productName comes before productId here, unlike the property order, so callers must mind
        /// the argument order.
        /// </summary>
        public ItemListInfoMessage(object sender, string productName, int productId, string productValue, string productLocation, bool isFound, bool isNew, List<TaskCommand> completedCommandsList)
            : base(sender)
        {
            ProductName = productName;
            CompletedCommandsList = completedCommandsList;
            ProductId = productId;
            ProductValue = productValue;
            ProductLocation = productLocation;
            IsFound = isFound;
            IsNew = isNew;
        }
    }
}
