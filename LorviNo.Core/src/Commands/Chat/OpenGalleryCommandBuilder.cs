/*
 * Lets the user pick a picture from the device library, encodes it as base64 and sends it through
 * the chat service, then hides the chat attachments panel. The chooser is asked for at most 2000
 * pixels at quality 80. A null stream means nothing was chosen, and the command ends without
 * touching the panel. A failed send shows an alert with the exception text, and the panel is
 * hidden in both cases.
 */
using System;
using System.Threading.Tasks;
using MvvmCross.Plugin.File;
using MvvmCross.Plugin.PictureChooser;
using Acr.UserDialogs;
using LorviNo.Core.Commands.Base;
using LorviNo.Core.Extensions;
using LorviNo.Core.Resources;
using LorviNo.Core.Services.Chat;
using LorviNo.Core.Utils;
using LorviNo.Core.ViewModels.Chat;

namespace LorviNo.Core.Commands.Chat
{
  public class OpenGalleryCommandBuilder : AsyncGuardedCommandBuilder
  {
    private const int MaxQuality = 80;
    private const int MaxPixelSize = 2000;

    private readonly ChatViewModel _chatViewModel;
    private readonly IMvxPictureChooserTask _pictureChooserTask;
    private readonly IMvxFileStoreAsync _fileStoreAsync;
    private readonly IChatService _chatService;
    private readonly IUserDialogs _userDialogs;

    public OpenGalleryCommandBuilder(ChatViewModel chatViewModel,
                                     IMvxPictureChooserTask pictureChooserTask,
                                     IMvxFileStoreAsync fileStoreAsync,
                                     IChatService chatService,
                                     IUserDialogs userDialogs)
    {
      _chatViewModel = chatViewModel;
      _pictureChooserTask = pictureChooserTask;
      _fileStoreAsync = fileStoreAsync;
      _chatService = chatService;
      _userDialogs = userDialogs;
    }

    protected override async Task ExecuteCommandAction()
    {
      string base64;

      using (var stream = await _pictureChooserTask.ChoosePictureFromLibrary(MaxPixelSize, MaxQuality))
      {
        if (stream == null)
          return;

        // Rewinds the stream so the image is encoded from its first byte.
        stream.Position = 0;
        base64 = ImageUtils.StreamToBase64(stream);
      }

      try
      {
        await _chatService.SendImage(base64);
      }
      catch (Exception exception)
      {
        // The alert task is not awaited, so the panel is hidden without waiting for the dialog.
        _userDialogs.AlertAsync(UserInterface.Senfing_Photo_Error, exception.ToString());
      }

      _chatViewModel.AttachmentsVisible = false;
    }
  }
}
