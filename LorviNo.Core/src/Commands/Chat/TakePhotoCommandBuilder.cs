/*
 * Takes a chat photo and sends it. The command asks for camera and storage permission, takes a
 * picture through the picture chooser capped at 2000 pixels and quality 80, and saves a copy under
 * a new GUID-named .jpg. It then sends the same bytes as base64 through the chat service and hides
 * the attachments panel. The base class runs one capture at a time and ignores taps while one is
 * running.
 */
using System;
using System.Threading.Tasks;
using MvvmCross.Plugin.File;
using MvvmCross.Plugin.PictureChooser;
using Acr.UserDialogs;
using Plugin.Permissions;
using Plugin.Permissions.Abstractions;
using LorviNo.Core.Commands.Base;
using LorviNo.Core.Resources;
using LorviNo.Core.Services.Chat;
using LorviNo.Core.Utils;
using LorviNo.Core.ViewModels.Chat;

namespace LorviNo.Core.Commands.Chat
{
  public class TakePhotoCommandBuilder : AsyncGuardedCommandBuilder
  {
    private const int MaxQuality = 80;
    private const int MaxPixelSize = 2000;

    private readonly ChatViewModel _chatViewModel;
    private readonly IMvxPictureChooserTask _pictureChooserTask;
    private readonly IMvxFileStoreAsync _fileStoreAsync;
    private readonly IChatService _chatService;
    private readonly IUserDialogs _userDialogs;

    public TakePhotoCommandBuilder(ChatViewModel chatViewModel,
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
      var permissionResults = await CrossPermissions.Current.RequestPermissionsAsync(Permission.Camera, Permission.Storage);

      // If either permission is refused, nothing happens and the attachments stay visible.
      if (permissionResults[Permission.Camera] == PermissionStatus.Granted &&
          permissionResults[Permission.Storage] == PermissionStatus.Granted)
      {
        var fileStream = await _pictureChooserTask.TakePicture(MaxPixelSize, MaxQuality);
        // A null stream means no picture came back, so nothing is saved and the panel stays open.
        if (fileStream == null)
          return;

        var fileName = $"{Guid.NewGuid()}.jpg";
        await _fileStoreAsync.WriteFileAsync(fileName, async stream1 =>
        {
          await fileStream.CopyToAsync(stream1);
        });
        // The copy into the file store leaves the stream at its end. Without rewinding, the base64
        // text would hold no bytes.
        fileStream.Position = 0;
        var base64 = ImageUtils.StreamToBase64(fileStream);

        try
        {
          await _chatService.SendImage(base64);
        }
        catch (Exception exception)
        {
          // A failed send is shown in an alert instead of reaching the exception guard, so the
          // next line still runs.
          await _userDialogs.AlertAsync("Błąd wysyłania zdjęcia", exception.ToString());
        }

        _chatViewModel.AttachmentsVisible = false;
      }
    }
  }
}
