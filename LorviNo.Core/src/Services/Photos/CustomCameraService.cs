/*
 * Takes a photo through an in-app camera screen and hands its stream back to the waiting caller.
 * TakePhotoAsync requests camera and storage permissions and returns null if either is refused. It
 * then navigates to the camera view model, passing the margins and a fresh completion source, and
 * waits until that source is completed.
 */
using MvvmCross.Navigation;
using Plugin.Permissions;
using Plugin.Permissions.Abstractions;
using System.IO;
using System.Threading.Tasks;
using LorviNo.Core.ViewModels.Camera;

namespace LorviNo.Core.Services.Photos
{
    public class CustomCameraService : ICustomCameraService
    {
        private readonly IMvxNavigationService _mvxNavigationService;
        /// <summary>
        /// Holds the pending source only while a TakePhotoAsync call waits; a second call made
        /// before the first finishes overwrites it.
        /// </summary>
        private TaskCompletionSource<Stream> _photoObtainedTaskCompletionSource;

        public CustomCameraService(IMvxNavigationService navigationService)
        {
            _mvxNavigationService = navigationService;
        }

        public async Task<Stream> TakePhotoAsync(float horizontalMargin, float verticalMargin)
        {
            var permissions = await CrossPermissions.Current.RequestPermissionsAsync(Permission.Camera, Permission.Storage);

            if (permissions[Permission.Camera] != PermissionStatus.Granted)
            {
                return null;
            }

            if (permissions[Permission.Storage] != PermissionStatus.Granted)
            {
                return null;
            }

            _photoObtainedTaskCompletionSource = new TaskCompletionSource<Stream>();
            var customCameraNavigationData = new CustomCameraNavigationData
            {
                CompletionSource = _photoObtainedTaskCompletionSource,
                HorizontalMargin = horizontalMargin,
                VerticalMargin = verticalMargin
            };

            await _mvxNavigationService.Navigate<CustomCameraViewModel, CustomCameraNavigationData>(customCameraNavigationData);

            // Navigation returning does not mean a photo exists; this await finishes only when the
            // camera view model sets a result, exception or cancellation on the source.
            var photoResult = await _photoObtainedTaskCompletionSource.Task;
            // Clears the field once the result arrives, so no finished source stays referenced
            // between calls.
            _photoObtainedTaskCompletionSource = null;

            return photoResult;
        }
    }
}
