/*
 * Gates the step after a consent checkbox on camera and storage permissions, then moves the user
 * on to the next screen. The command checks the accepted flag and branches by platform. The
 * Android path checks and requests each permission in turn. The iOS path requests both at once and
 * also starts a background loop that asks again every 1.5 seconds until both are granted. Both
 * paths use _first so the first attempt goes straight to the system prompt, and the iOS path and
 * the loop share _break so only one of them navigates. The next screen is the main screen when the
 * stored token is still valid, otherwise language selection.
 */
using System;
using System.Reactive;
using System.Reactive.Subjects;
using System.Reactive.Threading.Tasks;
using System.Reactive.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Essentials;
using Plugin.Permissions;
using Plugin.Permissions.Abstractions;
using Acr.UserDialogs;
using Microsoft.AppCenter.Crashes;
using LorviNo.Core.Commands.Base;
using LorviNo.Core.Resources;
using LorviNo.Core.ViewModels.Base;
using LorviNo.Core.ViewModels.Main;
using LorviNo.Core.ViewModels.Wallet;

using LorviNo.Networking.Helpers;
using Splat;
using PermissionStatus = Plugin.Permissions.Abstractions.PermissionStatus;

namespace LorviNo.Core.ViewModels.Corona
{
    using Settings = LorviNo.Networking.Helpers.Settings;

    public class CoronaBeforePhotoPermissionsViewModel : BaseApplicationMvxViewModel<string>
    {
        private readonly IUserDialogs _userDialogs;
        private          bool         _checked;
        private          object       _key;
        private          bool         _readAndAccepted;
        /// <summary>
        /// Set once either iOS flow has navigated or found both permissions granted; it stops the
        /// polling loop and keeps a second navigation from happening.
        /// </summary>
        private          bool         _break;
        /// <summary>
        /// True until the first request attempt; while true, the settings dialog is skipped so the
        /// system prompt can be shown at least once.
        /// </summary>
        private          bool         _first = true;

        public CoronaBeforePhotoPermissionsViewModel(IUserDialogs userDialogs)
        {
            _userDialogs     = userDialogs;
            ReadAndAccepted = false;
        }

        /// <summary>
        /// The getter builds a new guarded command each time it is read. It does nothing until the
        /// consent flag is set, then picks the permission flow by platform.
        /// </summary>
        public ICommand NextCommand =>
            new MvxExceptionGuardedCommand(async () =>
            {
                if (!ReadAndAccepted)
                    return;

                if (DeviceInfo.Platform == DevicePlatform.iOS)
                    await CheckPermissionsiOS();
                else
                    await CheckPermissions();
            });

        public bool ReadAndAccepted
        {
            get => _readAndAccepted;
            // Raises the change notification on every assignment, even when the value is the same.
            set
            {
                _readAndAccepted = value;
                RaisePropertyChanged(nameof(ReadAndAccepted));
            }
        }

        /// <summary>
        /// Android flow. When both permissions are already granted it skips straight to navigation.
        /// Otherwise it either shows the settings dialog or requests the permissions, and it
        /// navigates only once both are granted.
        /// </summary>
        public async Task CheckPermissions()
        {
            try
            {
                var cameraStatus = await CrossPermissions.Current.CheckPermissionStatusAsync<CameraPermission>();
                var storageStatus = await CrossPermissions.Current.CheckPermissionStatusAsync<StoragePermission>();

                // The rationale flags are read before any request in this call. False on a later
                // attempt is treated as the system no longer showing its own prompt.
                var shouldShowCamera = await CrossPermissions.Current.ShouldShowRequestPermissionRationaleAsync(Permission.Camera);
                var shouldShowStorage = await CrossPermissions.Current.ShouldShowRequestPermissionRationaleAsync(Permission.Storage);

                if (cameraStatus != PermissionStatus.Granted || storageStatus != PermissionStatus.Granted)
                {
                    // && binds tighter than ||, so this means !_first && (!shouldShowCamera ||
                    // !shouldShowStorage). For example, on a second attempt with camera rationale
                    // true and storage rationale false, the dialog is shown.
                    if (!_first && !shouldShowCamera || !_first && !shouldShowStorage)
                    {
                        // ConfirmAsync is true only when the settings button is tapped, and only
                        // then does the app settings page open. "OK" just closes the dialog.
                        if (await _userDialogs.ConfirmAsync(new ConfirmConfig()
                        {
                            Message    = "PL: Dostęp do aparatu oraz plików multimedialnych urządzenia jest niezbędny do zweryfikowania miejsca odbywania kwarantanny. Od tej chwili wymagany dostęp możesz nadać tylko w systemowym menedżerze aplikacji.\r\n\r\nEN: Access to the device's camera and media files is necessary to verify the location of the quarantine. From now on, the required access can only be granted in the system application manager.\r\n\r\nUA: Доступ до камери та медіафайлів пристрою необхідний для підтвердження місця розташування карантину. Відтепер необхідний доступ можна надати лише в диспетчері системних додатків.\r\n\r\nRU: Доступ к камере устройства и медиафайлам необходим для проверки местонахождения карантина. Отныне требуемый доступ можно будет предоставить только в системном диспетчере приложений.\r\n\r\nVA: Cần có quyền truy cập vào máy ảnh của thiết bị và các tệp phương tiện để xác minh vị trí của vùng cách ly. Từ bây giờ, chỉ có thể cấp quyền truy cập cần thiết trong trình quản lý ứng dụng hệ thống.\r\n\r\n",
                            OkText     = UserInterface.Corona_Dialog_Settings,
                            CancelText = "OK"
                        }))
                            AppInfo.ShowSettingsUI();
                        // Returns without requesting, so the user stays on this screen until they
                        // tap again.
                        return;
                    }

                    _first = false;

                    // Camera and storage are requested one after the other, each awaited, and the
                    // two results are then checked together.
                    cameraStatus  = await CrossPermissions.Current.RequestPermissionAsync<CameraPermission>();
                    storageStatus = await CrossPermissions.Current.RequestPermissionAsync<StoragePermission>();

                    if (cameraStatus != PermissionStatus.Granted || storageStatus != PermissionStatus.Granted)
                    {
                        if (await _userDialogs.ConfirmAsync(new ConfirmConfig()
                        {
                            Message    = "PL: Dostęp do aparatu oraz plików multimedialnych urządzenia jest niezbędny do zweryfikowania miejsca odbywania kwarantanny. Od tej chwili wymagany dostęp możesz nadać tylko w systemowym menedżerze aplikacji.\r\n\r\nEN: Access to the device's camera and media files is necessary to verify the location of the quarantine. From now on, the required access can only be granted in the system application manager.\r\n\r\nUA: Доступ до камери та медіафайлів пристрою необхідний для підтвердження місця розташування карантину. Відтепер необхідний доступ можна надати лише в диспетчері системних додатків.\r\n\r\nRU: Доступ к камере устройства и медиафайлам необходим для проверки местонахождения карантина. Отныне требуемый доступ можно будет предоставить только в системном диспетчере приложений.\r\n\r\nVA: Cần có quyền truy cập vào máy ảnh của thiết bị và các tệp phương tiện để xác minh vị trí của vùng cách ly. Từ bây giờ, chỉ có thể cấp quyền truy cập cần thiết trong trình quản lý ứng dụng hệ thống.\r\n\r\n",
                            OkText     = UserInterface.Corona_Dialog_Settings,
                            CancelText = "OK"
                        }))
                            AppInfo.ShowSettingsUI();
                        return;
                    }
                }

                // The token counts as valid while TokenDate plus AccessTokenExpiresIn seconds is
                // later than local now. For example, 10:00:00 plus 3600 is valid until 11:00:00.
                // The client id may reach the main screen as null because of the ?. chain.
                if (Settings.Authorization != null && Settings.Authorization.TokenDate.AddSeconds(Settings.Authorization.AccessTokenExpiresIn) > DateTime.Now)
                    await NavigateTo<MainViewModel, string>(Settings.Authorization?.User?.ClientId?.ToString());
                else
                    await NavigateTo<ChangeLanguageViewModel, string>("backClose");
            }
            catch (Exception e)
            {
                // Any exception is reported to App Center and swallowed, so the command finishes
                // without navigating.
                Crashes.TrackError(e);
            }
        }
        
        /// <summary>
        /// iOS flow. Unlike Android, the settings dialog here does not end the method, and a
        /// background poller runs alongside the request.
        /// </summary>
        public async Task CheckPermissionsiOS()
        {
            try
            {
                var cameraStatus = await CrossPermissions.Current.CheckPermissionStatusAsync<CameraPermission>();

                var storageStatus = await CrossPermissions.Current.CheckPermissionStatusAsync<StoragePermission>();

                var shouldShowCamera = await CrossPermissions.Current.ShouldShowRequestPermissionRationaleAsync(Permission.Camera);
                var shouldShowStorage = await CrossPermissions.Current.ShouldShowRequestPermissionRationaleAsync(Permission.Storage);

                // Already granted: mark _break first so a poller still running from an earlier tap
                // stops and does not navigate a second time.
                if (cameraStatus == PermissionStatus.Granted && storageStatus == PermissionStatus.Granted)
                {
                    _break = true;

                    if (Settings.Authorization != null && Settings.Authorization.TokenDate.AddSeconds(Settings.Authorization.AccessTokenExpiresIn) > DateTime.Now)
                        await NavigateTo<MainViewModel, string>(Settings.Authorization?.User?.ClientId?.ToString());
                    else
                        await NavigateTo<ChangeLanguageViewModel, string>("backClose");
                    return;
                }

                // Same grouping as on Android. After this dialog the code still goes on to request
                // permissions.
                if (!_first && !shouldShowCamera || !_first && !shouldShowStorage)
                {
                    if (await _userDialogs.ConfirmAsync(new ConfirmConfig()
                    {
                        Message    = "PL: Dostęp do aparatu urządzenia jest niezbędny do zweryfikowania miejsca odbywania kwarantanny. Od tej chwili wymagany dostęp możesz nadać tylko w systemowym menedżerze aplikacji.\r\n\r\nEN: Access to the device's camera is necessary to verify the location of the quarantine. From now on, the required access can only be granted in the system application manager.\r\n\r\nUA: Доступ до камери та медіафайлів пристрою необхідний для підтвердження місця розташування карантину. Відтепер необхідний доступ можна надати лише в диспетчері системних додатків.\r\n\r\nRU: Доступ к камере устройства и медиафайлам необходим для проверки местонахождения карантина. Отныне требуемый доступ можно будет предоставить только в системном диспетчере приложений.\r\n\r\nVA: Cần có quyền truy cập vào máy ảnh của thiết bị và các tệp phương tiện để xác minh vị trí của vùng cách ly. Từ bây giờ, chỉ có thể cấp quyền truy cập cần thiết trong trình quản lý ứng dụng hệ thống.\r\n\r\n",
                        OkText     = UserInterface.Corona_Dialog_Settings,
                        CancelText = "OK"
                    }))
                        AppInfo.ShowSettingsUI();
                }

                _first = false;
                // Starts the 1.5-second poll before awaiting the request below, so a grant the
                // poll sees can lead to navigation even while this request is still pending.
                StartCheckerIfiOS();
                
                // Both permissions are asked for in one call, and the result is indexed by
                // permission.
                var result = await CrossPermissions.Current.RequestPermissionsAsync(Permission.Camera, Permission.Storage);

                cameraStatus  = result[Permission.Camera];
                storageStatus = result[Permission.Storage];

                // On denial the method returns, but the poller started above keeps retrying until
                // both are granted.
                if (cameraStatus != PermissionStatus.Granted || storageStatus != PermissionStatus.Granted)
                {
                    if (await _userDialogs.ConfirmAsync(new ConfirmConfig()
                    {
                        Message    = "PL: Dostęp do aparatu urządzenia jest niezbędny do zweryfikowania miejsca odbywania kwarantanny. Od tej chwili wymagany dostęp możesz nadać tylko w systemowym menedżerze aplikacji.\r\n\r\nEN: Access to the device's camera is necessary to verify the location of the quarantine. From now on, the required access can only be granted in the system application manager.\r\n\r\nUA: Доступ до камери та медіафайлів пристрою необхідний для підтвердження місця розташування карантину. Відтепер необхідний доступ можна надати лише в диспетчері системних додатків.\r\n\r\nRU: Доступ к камере устройства и медиафайлам необходим для проверки местонахождения карантина. Отныне требуемый доступ можно будет предоставить только в системном диспетчере приложений.\r\n\r\nVA: Cần có quyền truy cập vào máy ảnh của thiết bị và các tệp phương tiện để xác minh vị trí của vùng cách ly. Từ bây giờ, chỉ có thể cấp quyền truy cập cần thiết trong trình quản lý ứng dụng hệ thống.\r\n\r\n",
                        OkText     = UserInterface.Corona_Dialog_Settings,
                        CancelText = "OK"
                    }))
                        AppInfo.ShowSettingsUI();
                    return;
                }

                // The poller may already have set _break and navigated, so this path stops here to
                // avoid a second navigation.
                if (_break)
                    return;

                _break = true;

                if (Settings.Authorization != null && Settings.Authorization.TokenDate.AddSeconds(Settings.Authorization.AccessTokenExpiresIn) > DateTime.Now)
                    await NavigateTo<MainViewModel, string>(Settings.Authorization?.User?.ClientId?.ToString());
                else
                    await NavigateTo<ChangeLanguageViewModel, string>("backClose");
            }
            catch (Exception e)
            {
                Crashes.TrackError(e);
            }
        }

        /// <summary>
        /// Starts polling on every platform except Android.
        /// </summary>
        private void StartCheckerIfiOS()
        {
            if (DeviceInfo.Platform == DevicePlatform.Android)
                return;

            MoveNextIfGranted();
        }

        /// <summary>
        /// Polls through self-rescheduling background tasks. Each round waits 1.5 seconds, requests
        /// both permissions and either navigates or schedules the next round. It stops once _break
        /// is set.
        /// </summary>
        private void MoveNextIfGranted()
        {
            if (_break)
                return;

            // Runs on the thread pool, so this method returns at once and the caller is not
            // blocked.
            Task.Run(async () =>
            {
                await Task.Delay(1500);
                
                var result = await CrossPermissions.Current.RequestPermissionsAsync(Permission.Camera, Permission.Storage);
                
                var cameraStatus  = result[Permission.Camera];
                var storageStatus = result[Permission.Storage];

                if (cameraStatus == PermissionStatus.Granted && storageStatus == PermissionStatus.Granted)
                {
                    // Checked again after the delay and the request, because the foreground flow
                    // may have navigated in the meantime.
                    if (_break)
                        return;

                    _break = true;
                    
                    if (Settings.Authorization != null && Settings.Authorization.TokenDate.AddSeconds(Settings.Authorization.AccessTokenExpiresIn) > DateTime.Now)
                        await NavigateTo<MainViewModel, string>(Settings.Authorization?.User?.ClientId?.ToString());
                    else
                        await NavigateTo<ChangeLanguageViewModel, string>("backClose");
                }
                else
                {
                    // Not yet granted: schedule the next round. The _break check at the top ends
                    // the chain once another path has navigated.
                    MoveNextIfGranted();
                }
            });
        }
    }
}
