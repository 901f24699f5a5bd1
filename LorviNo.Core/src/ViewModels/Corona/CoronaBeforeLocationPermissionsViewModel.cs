/*
 * Takes the user through granting location access, then chooses the next screen from the stored
 * login state. NextCommand runs CheckPermissions only after ReadAndAccepted is true. When access
 * is missing, the first attempt requests it; on every platform other than Android it also starts a
 * background poller that rechecks every 1.5 seconds. A later attempt with no rationale to show
 * gets a dialog that can open the app settings instead of a new request. The foreground flow and
 * the poller share _break under _key, so whichever sees the grant first navigates and the other
 * stops.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using Acr.UserDialogs;
using Microsoft.AppCenter.Crashes;
using Plugin.Permissions;
using Plugin.Permissions.Abstractions;
using LorviNo.Core.Commands.Base;
using LorviNo.Core.Resources;
using LorviNo.Core.ViewModels.Base;
using LorviNo.Core.ViewModels.Main;
using Xamarin.Essentials;


namespace LorviNo.Core.ViewModels.Corona
{
    public class CoronaBeforeLocationPermissionsViewModel : BaseApplicationMvxViewModel<string>
    {
        private readonly IUserDialogs _userDialogs;
        /// <summary>
        /// True until the first permission request. Once it is false, a missing grant with no
        /// rationale to show is answered with the settings dialog instead of another request.
        /// </summary>
        private bool _first = true;
        /// <summary>
        /// Set once navigation has been claimed and never cleared. As a result each instance
        /// navigates at most once, and the poller stops rescheduling itself.
        /// </summary>
        private bool _break;
        private bool _checked;
        /// <summary>
        /// Lock object that guards the check-and-set of _break in TryMarkNavigating.
        /// </summary>
        private readonly object _key = new object();
        private bool _readAndAccepted;

        public CoronaBeforeLocationPermissionsViewModel(IUserDialogs userDialogs)
        {
            _userDialogs = userDialogs;
            // Assigned through the property, so a change notification is raised during
            // construction.
            ReadAndAccepted = false;
        }


        /// <summary>
        /// As on the notice screen, a new command is built on each read. Taps before acceptance are
        /// ignored silently, and CheckPermissions catches its own exceptions.
        /// </summary>
        public ICommand NextCommand =>
            new MvxExceptionGuardedCommand(async () =>
            {
                if (!ReadAndAccepted)
                {
                    return;
                }

                await CheckPermissions();
            });

        public bool ReadAndAccepted
        {
            get => _readAndAccepted;
            set
            {
                _readAndAccepted = value;
                RaisePropertyChanged(nameof(ReadAndAccepted));
            }
        }


        public async Task CheckPermissions()
        {
            try
            {
                PermissionStatus status = await CrossPermissions.Current.CheckPermissionStatusAsync<LocationPermission>();
                // The rationale is read before branching, but it only matters once _first is
                // false. At that point it decides between sending the user to settings and
                // requesting again.
                bool shouldShowRationale = await CrossPermissions.Current.ShouldShowRequestPermissionRationaleAsync(Permission.Location);
                if (status != PermissionStatus.Granted)
                {
                    // Example: on the first tap with status Denied, the code requests as usual. If
                    // that request is refused and no rationale is offered, a second tap lands
                    // here, shows the settings dialog and returns without requesting.
                    if (!_first && !shouldShowRationale)
                    {
                        ConfirmConfig confirm = new ConfirmConfig
                        {
                            Message =
                                $"PL: Dostęp do lokalizacji urządzenia jest niezbędny do zweryfikowania miejsca odbywania kwarantanny. Od tej chwili wymagany dostęp możesz nadać tylko w systemowym menedżerze aplikacji.\r\n\r\n" +
                                $"EN: Device's location access is necessary to verify the location of the quarantine.\r\n" +
                                $"From now, required access can be granted only in the system application manager.\r\n\r\n" +
                                $"UA: Доступ до місцезнаходження пристрою необхідний для перевірки місця розташування карантину.\r\n" +
                                $"Відтепер необхідний доступ можна надати лише в Диспетчері програм.\r\n\r\n" +
                                $"RU: Доступ к местоположению устройства необходим для проверки местоположения карантина.\r\n" +
                                $"Отныне требуемый доступ можно предоставить только в Диспетчере приложений.\r\n\r\n" +
                                $"VA: Quyền truy cập vị trí của thiết bị là cần thiết để xác minh vị trí của vùng cách ly.\r\n" +
                                $"Từ bây giờ, chỉ có thể cấp quyền truy cập bắt buộc trong Trình quản lý ứng dụng.\r\n\r\n",
                            OkText = UserInterface.Corona_Dialog_Settings,
                            CancelText = "OK"
                        };
                        if (await _userDialogs.ConfirmAsync(confirm))
                        {
                            AppInfo.ShowSettingsUI();
                        }

                        return;
                    }

                    // Cleared before the request, so even if the request throws, the next tap is
                    // treated as a repeat attempt.
                    _first = false;
                    // Started before awaiting the request, so on non-Android platforms the poller
                    // is already checking while the system prompt is open.
                    StartCheckerIfiOS();
                    status = await CrossPermissions.Current.RequestPermissionAsync<LocationPermission>();
                }

                // Status here is either the original granted status or the result returned by the
                // request.
                if (status == PermissionStatus.Granted)
                {
                    // Marked before navigating, so only one of this flow and a poller still
                    // running navigates.
                    if (!TryMarkNavigating())
                    {
                        // The poller has already claimed navigation, so this flow stops.
                        return;
                    }

                    // The stored token counts as live while TokenDate plus AccessTokenExpiresIn
                    // seconds is later than local now. For example, TokenDate 10:00 with 3600
                    // seconds gives 11:00: at 10:30 the user goes to MainViewModel, and at 11:05
                    // to the photo permission step.
                    if (Networking.Helpers.Settings.Authorization != null &&
                        Networking.Helpers.Settings.Authorization.TokenDate.Add(TimeSpan.FromSeconds(
                            Networking.Helpers.Settings.Authorization.AccessTokenExpiresIn)) > DateTime.Now)
                    {
                        // The null-conditional chain passes a null parameter when User or ClientId
                        // is missing.
                        await NavigateTo<MainViewModel, string>(Networking.Helpers.Settings.Authorization?.User
                            ?.ClientId?.ToString());
                    }
                    else
                    {
                        await NavigateTo<CoronaBeforePhotoPermissionsViewModel, string>("backClose");
                    }

                    return;
                }

                // Reached when the request returned without a grant. The resource-labelled confirm
                // button opens the settings, while the cancel button labelled "OK" only closes the
                // dialog and leaves the user free to tap Next again.
                ConfirmConfig p = new ConfirmConfig
                {
                    Message =
                        $"PL: Dostęp do lokalizacji urządzenia jest niezbędny do zweryfikowania miejsca odbywania kwarantanny.\r\n" +
                        $"Aby kontynuować, pozwól aplikacji Kwarantanna domowa na dostęp do lokalizacji Twojego urządzenia.\r\n\r\n" +
                        $"EN: Device's location access is necessary to verify the location of the quarantine.\r\nTo continue, allow Kwarantanna domowa, to access this device’s location.\r\n\r\n" +
                        $"UA: Доступ до місцезнаходження пристрою необхідний для перевірки місця розташування карантину.\r\nЩоб продовжити, дозвольте Kwarantanna domowa отримати доступ до місцезнаходження цього пристрою.\r\n\r\n" +
                        $"RU: Доступ к местоположению устройства необходим для проверки местоположения карантина.\r\nЧтобы продолжить, разрешите Kwarantanna domowa получить доступ к местоположению этого устройства.\r\n\r\n" +
                        $"VA: Quyền truy cập vị trí của thiết bị là cần thiết để xác minh vị trí của vùng cách ly.\r\nĐể tiếp tục, hãy cho phép Kwarantanna domowa truy cập vị trí của thiết bị này.\r\n\r\n",
                    OkText = UserInterface.Corona_Dialog_Settings,
                    CancelText = "OK"
                };
                if (await _userDialogs.ConfirmAsync(p))
                {
                    AppInfo.ShowSettingsUI();
                }
            }
            catch (Exception e)
            {
                // The exception is sent to App Center and swallowed, so a failure leaves the user
                // on this screen with no dialog.
                Crashes.TrackError(e);
            }
        }

        private void StartCheckerIfiOS()
        {
            // Only Android skips the poller; any other platform reported by DeviceInfo starts it.
            if (DeviceInfo.Platform == DevicePlatform.Android)
            {
                return;
            }

            MoveNextIfGranted();
        }

        /// <summary>
        /// Checks and sets _break under one lock, so the foreground flow and the poller cannot
        /// both pass; false when navigation has already started.
        /// </summary>
        private bool TryMarkNavigating()
        {
            lock (_key)
            {
                if (_break)
                {
                    return false;
                }

                _break = true;
                return true;
            }
        }

        /// <summary>
        /// Polls on the thread pool. Each round waits 1500 ms, checks the status, and then either
        /// claims navigation or schedules another round. It keeps going while permission is
        /// missing, and ends only when a grant is found, when _break is set, or when an exception
        /// stops the chain.
        /// </summary>
        private void MoveNextIfGranted()
        {
            // Unlocked fast exit; the locked check in TryMarkNavigating is what actually prevents
            // a second navigation.
            if (_break)
            {
                return;
            }

            Task.Run(async () =>
            {
                try
                {
                    await Task.Delay(1500);
                    PermissionStatus status = await CrossPermissions.Current.CheckPermissionStatusAsync<LocationPermission>();
                    if (status == PermissionStatus.Granted)
                    {
                        if (!TryMarkNavigating())
                        {
                            // The foreground flow already claimed navigation after its own request
                            // returned Granted.
                            return;
                        }

                        // Uses the same freshness test and targets as the foreground flow, so both
                        // paths reach the same screen for the same stored login.
                        if (Networking.Helpers.Settings.Authorization != null &&
                            Networking.Helpers.Settings.Authorization.TokenDate.Add(TimeSpan.FromSeconds(
                                Networking.Helpers.Settings.Authorization.AccessTokenExpiresIn)) > DateTime.Now)
                        {
                            await NavigateTo<MainViewModel, string>(Networking.Helpers.Settings.Authorization?.User
                                ?.ClientId?.ToString());
                        }
                        else
                        {
                            await NavigateTo<CoronaBeforePhotoPermissionsViewModel, string>("backClose");
                        }
                    }
                    else
                    {
                        // Starts the next round. That round's own _break check ends the chain once
                        // the foreground flow has claimed navigation.
                        MoveNextIfGranted();
                    }
                }
                catch (Exception e)
                {
                    // The exception is logged and polling ends, because no further round is
                    // scheduled.
                    Crashes.TrackError(e);
                }
            });
        }
    }
}
