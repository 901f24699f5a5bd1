/*
 * Obtains a photo stream from one of three sources: the last taken photo, the device gallery or
 * the camera. CreatePickPhotoQuestion shows an action sheet and maps the chosen caption to a
 * PickPhotoType, which PickPhoto sends to the matching method. Cancel or any unmatched choice
 * yields null. The gallery and camera paths first secure permissions, then ask the picture chooser
 * for an image limited by the size and quality constants. When permissions are refused, they show
 * an alert and return null.
 */
using Acr.UserDialogs;
using MvvmCross.Plugin.PictureChooser;
using Plugin.Permissions;
using Plugin.Permissions.Abstractions;
using System.IO;
using System.Threading.Tasks;

namespace LorviNo.Core.Services.Pictures
{
    public class PickPhotoService
    {
        /// <summary>
        /// Both constants are passed unchanged to the picture chooser for the gallery and camera
        /// paths alike, so changing them affects both.
        /// </summary>
        private const int MaxPixelSize = 4000;
        private const int MaxQuality = 90;

        private readonly ILastTakenPhotoProvider _lastTakenPhotoProvider;
        private readonly IMvxPictureChooserTask _pictureChooserTask;
        private readonly IUserDialogs _userDialogs;

        public PickPhotoService(IUserDialogs userDialogs, 
            IMvxPictureChooserTask pictureChooserTask, ILastTakenPhotoProvider lastTakenPhotoProvider)
        {
            _userDialogs = userDialogs;
            _pictureChooserTask = pictureChooserTask;
            _lastTakenPhotoProvider = lastTakenPhotoProvider;
        }
        
        public async Task<Stream> PickPhoto(PickPhotoType pickPhotoType)
        {
            switch (pickPhotoType)
            {
                case PickPhotoType.Last:
                    return await PickLastPhoto();
                case PickPhotoType.Gallery:
                    return await PickPhotoFromGallery();
                case PickPhotoType.Camera:
                    return await TakePhoto();
                // An enum value without a case returns null instead of throwing, the same result a
                // caller gets from a cancelled action sheet.
                default:
                    return null;
            }
        }

        public async Task<Stream> CreatePickPhotoQuestion()
        {
            // The action sheet returns the caption of the pressed button. The captions below are
            // compared by string equality, so each must stay distinct from the others for every
            // branch to be reachable.
            var choice = await _userDialogs.ActionSheetAsync("Wybierz opcję",
                Resources.UserInterface.Dialog_Cancel, null, null,
                Resources.UserInterface.Avatar_LastPhoto,
                Resources.UserInterface.Avatar_PickFromFile, 
                Resources.UserInterface.Avatar_TakePhoto);

            if (choice == Resources.UserInterface.Avatar_LastPhoto)
            {
                return await PickPhoto(PickPhotoType.Last);
            }
            if (choice == Resources.UserInterface.Avatar_PickFromFile)
            {
                return await PickPhoto(PickPhotoType.Gallery);
            }
            if (choice == Resources.UserInterface.Avatar_TakePhoto)
            {
                return await PickPhoto(PickPhotoType.Camera);
            }

            return null;
        }

        /// <summary>
        /// Passes the provider's stream through unchanged and shows no alert, unlike the other two
        /// sources.
        /// </summary>
        public async Task<Stream> PickLastPhoto()
        {
            return await _lastTakenPhotoProvider.GetLastTakenPhotoStream();
        }

        public async Task<Stream> PickPhotoFromGallery()
        {
            // Prompts the user only when the current status is not already Granted. The status
            // read from that request's result then decides the branch below.
            var permissionStatus = await CrossPermissions.Current.CheckPermissionStatusAsync(Permission.Storage);
            if (permissionStatus != PermissionStatus.Granted)
            {
                permissionStatus = (await CrossPermissions.Current.RequestPermissionsAsync(Permission.Storage))[Permission.Storage];
            }
            if (permissionStatus == PermissionStatus.Granted)
            {
                Stream stream = new MemoryStream();
                var file = await _pictureChooserTask.ChoosePictureFromLibrary(MaxPixelSize, MaxQuality);
                await file.CopyToAsync(stream);
                return file;
            }
            // Reached when storage access is still not granted after the request; the caller
            // receives null after the alert.
            _userDialogs.Alert("Dodawanie zdjęcia profilowego nie powiodło się");
            return null;
        }

        public async Task<Stream> TakePhoto()
        {
            // Unlike the gallery path, this requests both permissions every time without checking
            // first, and both must be granted before the camera opens.
            var permissions = await CrossPermissions.Current.RequestPermissionsAsync(Permission.Camera, Permission.Storage);

            if (permissions[Permission.Storage] == PermissionStatus.Granted &&
                permissions[Permission.Camera] == PermissionStatus.Granted)
            {
                Stream stream = new MemoryStream();
                var file = await _pictureChooserTask.TakePicture(MaxPixelSize, MaxQuality);
                await file.CopyToAsync(stream);
                return file;
            }
            // Shows the same alert text as the gallery path when either permission is refused.
            _userDialogs.Alert("Dodawanie zdjęcia profilowego nie powiodło się");
            return null;
        }
    }
}
