/*
 * Clears the command center's new-chat indicator whenever a chat-message-read message arrives. It
 * is the counterpart of NewChatCommandCenterListObserver, which sets the same flag.
 */
using LorviNo.Core.Messenging.Messages.Chat;
using LorviNo.Core.Messenging.Observers.Base;
using LorviNo.Core.ViewModels.CommandCenter;

namespace LorviNo.Core.Messenging.Observers.Main
{
    public class ChatMessageReadCommandCenterListObserver : MvxMessageObserver<ChatMessageReadMvxMessage>
    {
        private readonly AgentCommandCenterViewModel _viewModel;

        public ChatMessageReadCommandCenterListObserver(AgentCommandCenterViewModel viewModel) : base(false)
        {
            _viewModel = viewModel;

        }

        protected override void OnMessageArrived(ChatMessageReadMvxMessage messageToHandle)
        {
            _viewModel.HasNewChatMessage = false;
        }
    }
}
