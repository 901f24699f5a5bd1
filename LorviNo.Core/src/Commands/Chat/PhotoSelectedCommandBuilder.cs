/*
 * Sends an already chosen photo, given as a file-store path, to the chat. The file is read,
 * base64-encoded and sent through the chat service, then the attachments panel is hidden. A failed
 * send shows an alert with the exception text, and the panel is hidden in both cases.
 */
using System;
using System.Threading.Tasks;
using Acr.UserDialogs;
using MvvmCross.Plugin.File;
using LorviNo.Core.Commands.Chat;
using LorviNo.Core.Resources;
using LorviNo.Core.Services.Chat;
using LorviNo.Core.Utils;
using LorviNo.Core.ViewModels.Chat;
using LorviNo.Core.Commands.Base;

namespace LorviNo.Core.Commands.Chat
{
  public class PhotoSelectedCommandBuilder : AsyncGuardedCommandBuilder<string>
  {
    private readonly ChatViewModel _chatViewModel;
    private readonly IChatService _chatService;
    private readonly IMvxFileStore _fileStore;
    private readonly IUserDialogs _userDialogs;

    public PhotoSelectedCommandBuilder(ChatViewModel chatViewModel, IChatService chatService, IMvxFileStore fileStore, IUserDialogs userDialogs)
    {
      _chatViewModel = chatViewModel;
      _chatService = chatService;
      _fileStore = fileStore;
      _userDialogs = userDialogs;
    }

    protected override async Task ExecuteCommandAction(string item)
    {
      string base64;

      // Opening and reading the file happen outside the try block below, so their errors are not
      // turned into an alert.
      using (var stream = _fileStore.OpenRead(item))
      {
        stream.Position = 0;
        base64 = ImageUtils.StreamToBase64(stream);
      }

      try
      {
        await _chatService.SendImage(base64);
      }
      catch (Exception exception)
      {
        _userDialogs.AlertAsync(UserInterface.Senfing_Photo_Error, exception.ToString());
      }

      _chatViewModel.AttachmentsVisible = false;
    }

  }
}
