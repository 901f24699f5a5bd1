/*
 * Lets the user pick a photo, saves it as a new local JPEG file and makes it the profile picture.
 * The picked stream is copied into the file store. The local path is put on the profile's user
 * info, then the photo is uploaded through the view model's settings service and settings are
 * reloaded, with the loading flag raised around both calls.
 */
using MvvmCross.Plugin.File;
using System;
using System.IO;
using System.Threading.Tasks;
using LorviNo.Core.Commands.Base;
using LorviNo.Core.Models.Settings;
using LorviNo.Core.Services.Pictures;
using LorviNo.Core.Utils;
using LorviNo.Core.ViewModels.Settings;

namespace LorviNo.Core.Commands.Profile
{
    public class ChangeAvatarCommandBuilder : AsyncGuardedCommandBuilder
    {
        private readonly UserProfileViewModel _userProfileViewModel;
        private readonly PickPhotoService _pickPhotoService;
        private readonly IMvxFileStoreAsync _fileStoreAsync;

        public ChangeAvatarCommandBuilder(UserProfileViewModel userProfileViewModel, PickPhotoService pickPhotoService, IMvxFileStoreAsync fileStoreAsync)
            : base()
        {
            _userProfileViewModel = userProfileViewModel;
            _pickPhotoService = pickPhotoService;
            _fileStoreAsync = fileStoreAsync;
        }

        protected override async Task ExecuteCommandAction()
        {
            Stream avatarStream = await _pickPhotoService.CreatePickPhotoQuestion();

            // Rewinds the picked stream so the copy below starts from its first byte, even if the
            // stream was read before it was returned.
            avatarStream.Position = 0;

            // A new GUID on every pick gives each avatar its own file name, so an earlier avatar
            // file is not overwritten.
            var fileName = $"tt_image_{Guid.NewGuid()}.jpg";

            await _fileStoreAsync.WriteFileAsync(fileName, async (stream1) =>
            {
                await avatarStream.CopyToAsync(stream1);
            });

            // The path is built from PathHelper.FileFolderPath, not taken from the file store, so
            // it points at the written file only if the store places relative names in that
            // folder.
            var newAvatarFilePath = Path.Combine(PathHelper.FileFolderPath, fileName);

            _userProfileViewModel.DataLoadingInProgress = true;

            _userProfileViewModel.UserInfo.ProfileUrl = newAvatarFilePath;

            await _userProfileViewModel.SettingsService.AddPhoto(newAvatarFilePath, fileName, AppUserImageType.Profile);
            await _userProfileViewModel.ReloadSettings();

            _userProfileViewModel.DataLoadingInProgress = false;
        }
    }
}
