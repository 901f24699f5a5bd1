/*
 * Sends the text typed in the chat as an agent message. Blank or whitespace-only input only hides
 * the keyboard. Otherwise the message is added to the chat list at once, the input is cleared, and
 * its state becomes Sent or NotSent depending on whether the service call throws.
 */
using System;
using System.Threading.Tasks;
using LorviNo.Core.Commands.Base;
using LorviNo.Core.Models.Chat;
using LorviNo.Core.Services;
using LorviNo.Core.Services.Chat;
using LorviNo.Core.ViewModels.Chat;

namespace LorviNo.Core.Commands.Chat
{
  public class SendMessageCommandBuilder : AsyncGuardedCommandBuilder
  {
    private readonly ChatViewModel _chatViewModel;
    private readonly IUtilitiesService _utilitiesService;
    private readonly IChatService _chatService;

    public SendMessageCommandBuilder(ChatViewModel chatViewModel,
                                     IUtilitiesService utilitiesService,
                                     IChatService chatService)
    {
      _chatViewModel = chatViewModel;
      _utilitiesService = utilitiesService;
      _chatService = chatService;
    }

    protected override async Task ExecuteCommandAction()
    {
      if (string.IsNullOrEmpty(_chatViewModel.WrittenMessage?.Trim()))
      {
          _utilitiesService.HideKeyboard();
          return;
      }

      // Message keeps the untrimmed text; trimming is used only for the emptiness check above.
      var newMessage = new ChatMessage
      {
        Message = _chatViewModel.WrittenMessage,
        Type = ChatMessageType.Text,
        Sender = new ChatUser
        {
          SenderType = MessageSenderType.Agent
        },
        SendTime = DateTimeOffset.Now
      };
      // The input is cleared and the message listed before the send is awaited, so a failed send
      // leaves the message in the list marked NotSent.
      _chatViewModel.WrittenMessage = null;
      _chatViewModel.ChatMessages.Add(newMessage);

      _utilitiesService.HideKeyboard();

      try
      {
        await _chatService.SendNewMessageAsync(newMessage.Message.ToString());
        newMessage.State = ChatMessageState.Sent;
      }
      catch (Exception)
      {
        newMessage.State = ChatMessageState.NotSent;
      }
    }
  }
}
