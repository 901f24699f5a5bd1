/*
 * Placeholder chat screen with a fixed operator avatar and name. Its commands open the real chat
 * or close after asking the bottom panel to hide.
 */
using MvvmCross.Commands;
using System;
using System.Threading.Tasks;
using LorviNo.Core.Messenging.Messages.Main;
using LorviNo.Core.Resources;
using LorviNo.Core.Services;
using LorviNo.Core.ViewModels.Base;
using static LorviNo.Networking.Configuration.ApiConfiguration;

namespace LorviNo.Core.ViewModels.Chat {
    public class ChatEmptyViewModel : BaseApplicationMvxViewModel<string> {
        public string OperatorAvatarUrl { get; } = $"{ApiUrl}/images/chat-consultant-avatar.png";
        public string OperatorName { get; } = UserInterface.Chat_OperatorName;

        public IMvxCommand NavigateToChatCommand {
            get => new MvxCommand(new Action(()=> {
                // Opens the chat with a default ChatId, whose OperatorId is 0.
                NavigateTo<ChatViewModel, ChatId>(new ChatId());
            }));
        }

        public override MvxCommand CloseCommand {
            // Publishes the hide request, then waits 250 ms before running the base close command.
            get => new MvxCommand(new Action(async () => {
                ServicesLocation.Messenger.Publish(new HideBottomPanelRequestMessage(this, null));
                await Task.Delay(250);
                base.CloseCommand.Execute();
            }));
        }
    }
}
