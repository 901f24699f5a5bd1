/*
 * Navigation parameter for the chat screen, carrying an operator id.
 */
namespace LorviNo.Core.ViewModels.Chat {
    public class ChatId {
        public int OperatorId { get; set; }
    }
}
