/*
 * Toggles whether system messages are shown in the chat view model.
 */
using System.Threading.Tasks;
using LorviNo.Core.Commands.Base;
using LorviNo.Core.ViewModels.Chat;

namespace LorviNo.Core.Commands.Chat
{
  public class ShowSystemMessagesCommandBuilder : AsyncGuardedCommandBuilder
  {
    private readonly ChatViewModel _chatViewModel;

    public ShowSystemMessagesCommandBuilder(ChatViewModel chatViewModel)
    {
      _chatViewModel = chatViewModel;
    }

    protected override Task ExecuteCommandAction()
    {
      _chatViewModel.SystemMessagesVisible = !_chatViewModel.SystemMessagesVisible;

      // The work is synchronous, so an already completed task is returned.
      return Task.FromResult(true);
    }
  }
}
