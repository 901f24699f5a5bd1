/*
 * Captures one photo for a photo task step and records it as a local file. After camera and
 * storage permissions are both granted, the photo comes from the custom camera or the picture
 * chooser, depending on InstanceConfig. The image is copied into a uniquely named jpg in the file
 * store and added to the step's Files. Each photo gets a delete command that removes its thumbnail
 * and file. When no thumbnails remain, the delete also restores the example photos and resets
 * completion and the button text.
 */
using MvvmCross.Commands;
using MvvmCross.Plugin.File;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using LorviNo.Core.Commands.Base;
using LorviNo.Core.Models.Tasks.Command;
using LorviNo.Core.Resources;
using LorviNo.Core.Services.Photos;
using LorviNo.Core.Utils;
using static Plugin.Permissions.CrossPermissions;
using Permission = Plugin.Permissions.Abstractions.Permission;
using PermissionStatus = Plugin.Permissions.Abstractions.PermissionStatus;
using File = LorviNo.Core.Models.Tasks.Command.File;
using MvvmCross.Plugin.PictureChooser;
using LorviNo.Core.Configuration;
using LorviNo.Core.Helpers.Settings;

namespace LorviNo.Core.Commands.Tasks
{
    public class TakePhotoCommandBuilder : AsyncGuardedCommandBuilder
    {
        private readonly TaskCommandPhoto _taskCommandPhoto;
        private readonly ICustomCameraService _customCameraService;
        private readonly IMvxFileStoreAsync _fileStoreAsync;
        /// <summary>
        /// Example photos shown while the step has no real photo. RemovePhoto puts them back once
        /// the last thumbnail is deleted.
        /// </summary>
        private readonly IReadOnlyList<TakenPhoto> _examplePhotos;
        private readonly IMvxPictureChooserTask _pictureChooserTask;

        /// <summary>
        /// These limits are passed only to the picture chooser, as the maximum pixel size and JPEG
        /// quality. The custom camera path ignores them.
        /// </summary>
        private const int MaxQuality = 50;
        private const int MaxPixelSize = 1600;

        public TakePhotoCommandBuilder(
            TaskCommandPhoto taskCommandPhoto,
            IMvxPictureChooserTask pictureChooserTask,
            IMvxFileStoreAsync fileStoreAsync,
            ICustomCameraService customCameraService,
            IReadOnlyList<TakenPhoto> examplePhotos)
        {
            _taskCommandPhoto = taskCommandPhoto;
            _pictureChooserTask = pictureChooserTask;
            _fileStoreAsync = fileStoreAsync;
            _customCameraService = customCameraService;
            _examplePhotos = examplePhotos;
        }

        protected override async Task ExecuteCommandAction()
        {
            var permissionResult = await
                Current.RequestPermissionsAsync(
                    Permission.Camera,
                    Permission.Storage);

            // Both permissions must be granted. If either is refused, the command ends without
            // taking a photo or changing the step.
            if (permissionResult[Permission.Camera] == PermissionStatus.Granted &&
                permissionResult[Permission.Storage] == PermissionStatus.Granted)
            {
                Stream fileStream = null;
                if (InstanceConfig.Current.UsesFastCustomCamera)
                {
                    // The custom camera receives the step's horizontal and vertical margins.
                    var stream = await _customCameraService.TakePhotoAsync(_taskCommandPhoto.HorizontalMargin, _taskCommandPhoto.VerticalMargin);
                    fileStream = stream;
                }
                else
                {
                    var stream = await _pictureChooserTask.TakePicture(MaxPixelSize, MaxQuality);
                    fileStream = stream;
                }

                // A null stream means no photo was produced, so nothing is written or recorded.
                if (fileStream == null)
                {
                    return;
                }

                // A new GUID in every name keeps repeated photos from overwriting each other in
                // the file store.
                var fileName = $"tt_image_{Guid.NewGuid()}.jpg";

                // The file store supplies the target stream to the callback, and the captured
                // image is copied into it from the source stream's current position.
                await _fileStoreAsync.WriteFileAsync(fileName, async stream =>
                {
                    await fileStream.CopyToAsync(stream);
                });

                // The path stored on both the photo and the file joins PathHelper.FileFolderPath
                // with the same generated name.
                var outputFileName = Path.Combine(PathHelper.FileFolderPath, fileName);

                var photo = new TakenPhoto
                {
                    PhotoPath = outputFileName
                };
                // The file is recorded here; the step's Files handler adds its thumbnail to
                // TakenPhotosCollection.
                var file = new File(fileName, outputFileName, FileType.Photo, FileSource.Local);
                _taskCommandPhoto.Files.Add(file);
                // Completion is re-evaluated right after the file is added.
                _taskCommandPhoto.CheckIsCompleted();

                // The delete command captures these exact photo and file instances, which
                // RemovePhoto then removes from their collections.
                var deletePhotoCommand = new MvxCommand(() => RemovePhoto(photo, file));
                photo.DeletePhotoCommand = deletePhotoCommand;

                _taskCommandPhoto.TakePhotoButtonText = UserInterface.TaskInfoButton_AnotherPhoto;

                fileStream.Dispose();
            }
        }

        /// <summary>
        /// Removes one photo and its file, then re-checks completion. For example, deleting the
        /// only photo empties TakenPhotosCollection, so the example photos return. IsCompleted is
        /// then forced to false after CheckIsCompleted, and the button text reverts to the
        /// first-photo label.
        /// </summary>
        private void RemovePhoto(TakenPhoto photo, File file)
        {
            _taskCommandPhoto.TakenPhotosCollection.Remove(photo);
            _taskCommandPhoto.Files.Remove(file);
            _taskCommandPhoto.CheckIsCompleted();

            if (_taskCommandPhoto.TakenPhotosCollection.Any())
            {
                return;
            }

            _taskCommandPhoto.TakenPhotosCollection.AddRange(_examplePhotos);
            _taskCommandPhoto.IsCompleted = false;
            _taskCommandPhoto.TakePhotoButtonText = UserInterface.TaskInfoButton_Photo;
        }
    }
}
