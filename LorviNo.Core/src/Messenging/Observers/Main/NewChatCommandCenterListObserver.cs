/*
 * Sets the command center's new-chat indicator whenever a new chat message arrives.
 * ChatMessageReadCommandCenterListObserver clears it again.
 */
using LorviNo.Core.ViewModels.CommandCenter;
using LorviNo.Core.Messenging.Messages.Chat;
using LorviNo.Core.Messenging.Observers.Base;

namespace LorviNo.Core.Messenging.Observers.Main
{
    public class NewChatCommandCenterListObserver : MvxMessageObserver<NewChatMessage>
    {
        private readonly AgentCommandCenterViewModel _viewModel;   

        public NewChatCommandCenterListObserver(AgentCommandCenterViewModel viewModel) : base(false)
        {
            _viewModel = viewModel;

        }

        protected override void OnMessageArrived(NewChatMessage messageToHandle)
        {
            _viewModel.HasNewChatMessage = true;
        }
    }
}
