/*
 * Chooses the first screen at app start. It reads permission states, clears secure storage on the
 * first launch ever, restores saved authorization on iOS, and then navigates by token validity and
 * then by permissions. An expired or missing token wins over any permission state.
 */
using System;
using System.Threading.Tasks;
using MvvmCross.Navigation;
using Plugin.Permissions;
using Plugin.Permissions.Abstractions;
using LorviNo.Core.ViewModels.Corona;
using Xamarin.Essentials;

namespace LorviNo.Core.Configuration.Providers
{
    public class StartApplication
    {
        public async Task Start(IMvxNavigationService navigationService)
        {
            // All three statuses are read before navigating. Location is checked on its own, and
            // camera and storage are checked together.
            var locationPermissionStatus = await CrossPermissions.Current.CheckPermissionStatusAsync<LocationPermission>();
            var cameraPermissionStatus = await CrossPermissions.Current.CheckPermissionStatusAsync<CameraPermission>();
            var photoPermissionStatus = await CrossPermissions.Current.CheckPermissionStatusAsync<StoragePermission>();

            // Tracking must run before IsFirstLaunchEver is read, so the first launch is detected.
            // Clearing storage then means a fresh install reads no saved authorization.
            VersionTracking.Track();
            if (VersionTracking.IsFirstLaunchEver)
                SecureStorage.RemoveAll();

            var auth = await Networking.Helpers.Settings.GetSecureAuth();

            // Saved authorization is copied into settings only on iOS.
            if (auth != null && DeviceInfo.Platform == DevicePlatform.iOS)
            {
                Networking.Helpers.Settings.Authorization = auth;
            }    

            // A token is valid until TokenDate plus AccessTokenExpiresIn seconds. For example,
            // 10:00 plus 3600 expires at 11:00, so at 11:00 the user goes to the permissions
            // intro. Otherwise a missing permission picks its intro screen, and a valid token
            // opens the main view with the user's ClientId.
            if (Networking.Helpers.Settings.Authorization == null || Networking.Helpers.Settings.Authorization.TokenDate.Add(TimeSpan.FromSeconds(Networking.Helpers.Settings.Authorization.AccessTokenExpiresIn)) <= DateTime.Now)
                await navigationService.Navigate<CoronaBeforeAllPermissionsViewModel>();
            else if (locationPermissionStatus != PermissionStatus.Granted)
                await navigationService.Navigate<CoronaBeforeLocationPermissionsViewModel>();
            else if (cameraPermissionStatus != PermissionStatus.Granted || photoPermissionStatus != PermissionStatus.Granted)
                await navigationService.Navigate<CoronaBeforePhotoPermissionsViewModel>();
            else if (Networking.Helpers.Settings.Authorization != null && Networking.Helpers.Settings.Authorization.TokenDate.Add(TimeSpan.FromSeconds(Networking.Helpers.Settings.Authorization.AccessTokenExpiresIn)) > DateTime.Now)
                await navigationService.Navigate<ViewModels.Main.MainViewModel, string>(Networking.Helpers.Settings.Authorization?.User?.ClientId?.ToString());
            else
                await navigationService.Navigate<ViewModels.Wallet.ChangeLanguageViewModel, string>("true");
        }
    }
}
