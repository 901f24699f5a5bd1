/*
 * Periodic job that prompts the user when GPS is off or a mock-location app is installed, offering
 * settings, a whitelist report or closing the app. Each check keeps a CancellationTokenSource that
 * doubles as an open-dialog flag. It is non-null while its dialog is up, so later runs neither
 * stack a second dialog nor lose track of it. It is cancelled when the condition clears, which
 * dismisses the pending ConfirmAsync dialog. The finally blocks reset the flag once a dialog flow
 * ends.
 */
using System.Threading;
using System.Threading.Tasks;
using System.Timers;
using Acr.UserDialogs;
using MvvmCross;
using LorviNo.Core.Configuration;
using LorviNo.Core.Helpers.Settings;
using LorviNo.Core.Interfaces;
using LorviNo.Core.Resources;
using LorviNo.Core.ViewModels.Main;

namespace LorviNo.Core.Services.Jobs
{
    public class FakeGpsDetectorJob : Job
    {
        private readonly IUtilitiesService _utilitiesService;
        private readonly IUserDialogs _userDialogs;
        private readonly MainViewModel _mainViewModel;
        private CancellationTokenSource _gpsEnabledCancelToken;
        private CancellationTokenSource _fakeGpsCancelToken;

        public FakeGpsDetectorJob(IUtilitiesService utilitiesService,
            IUserDialogs userDialogs,
            MainViewModel mainViewModel)
        {
            _utilitiesService = utilitiesService;
            _userDialogs = userDialogs;
            _mainViewModel = mainViewModel;
        }

        /// <summary>
        /// CheckIfGpsEnabled is async void and runs unawaited, so only the mock-location check's
        /// task is awaited by the job and can pass its exceptions to the job's handler.
        /// </summary>
        protected override Task OnExecuted()
        {
            CheckIfGpsEnabled();
            return CheckIfFakeGpsInstalled();
        }

        public async Task CheckIfFakeGpsInstalled()
        {
            if (InstanceConfig.Current.DisableFakeGPSCheck)
            {
                return;
            }

            // (appName), (packageName)
            var (appName, packageName) = await _utilitiesService.GetMockLocationApp();
            // A non-empty package name means a mock-location app was found; appName is used only
            // in the dialog text.
            if (!string.IsNullOrEmpty(packageName))
            {
                try
                {
                    // Not awaited, so this check finishes while the dialog is still waiting for
                    // the user.
                    _ = ReportOrCloseApp((appName, packageName));
                }
                catch (TaskCanceledException)
                {
                    _fakeGpsCancelToken = null;
                }
            }
            else
            {
                if (_fakeGpsCancelToken is null) return;

                // The app is gone, so the open dialog is cancelled and the flag is cleared for
                // future detections.
                _fakeGpsCancelToken.Cancel();
                _fakeGpsCancelToken = null;
            }
        }

        private async Task ReportOrCloseApp((string appName, string packageName) mockLocationApp)
        {
            if (_fakeGpsCancelToken != null) //Another instance of dialog is created already
                return;

            // Set before the first await, so a job run arriving while the dialog is open returns
            // at the check above.
            _fakeGpsCancelToken = new CancellationTokenSource();
            var dialog = new ConfirmConfig()
            {
                AndroidStyleId = Mvx.IoCProvider.Resolve<IResourceHelper>().TaskInProgressConfirmDialogStyle,
                Title = UserInterface.FakeGps_Title,
                Message = UserInterface.FakeGps_Message + " " + mockLocationApp.appName,
                CancelText = UserInterface.FakeGps_RemoveApplicationButton,
                OkText = UserInterface.FakeGps_ReportExceptionButton
            };
            try
            {
                var result = await _userDialogs.ConfirmAsync(dialog, _fakeGpsCancelToken.Token);
                // False is the Cancel button, labelled as removing the application, which opens
                // that package's settings.
                if (!result)
                {
                    _utilitiesService.OpenAppSettings(mockLocationApp.packageName);
                    return;
                }

                _userDialogs.ShowLoading(UserInterface.Dialog_PleaseWait);
                var reportResponse = await _utilitiesService.AddAppToWhiteList(mockLocationApp.packageName);

                var message = UserInterface.FakeGps_Report_Message;
                // A failed response takes priority over the already-reported case, which is
                // matched case-insensitively in Results; otherwise the default report message
                // stays.
                if (!reportResponse.IsSuccess)
                {
                    message = UserInterface.FakeGps_Report_Fail;
                }
                else if (reportResponse.Results != null &&
                         reportResponse.Results.ToLower().Contains("app already exists"))
                {
                    message = UserInterface.FakeGps_Report_AlreadyReported;
                }

                _userDialogs.HideLoading();
                dialog = new ConfirmConfig()
                {
                    AndroidStyleId = Mvx.IoCProvider.Resolve<IResourceHelper>().TaskInProgressConfirmDialogStyle,
                    Title = UserInterface.FakeGps_Report_Title,
                    Message = message,
                    OkText = UserInterface.FakeGps_Report_RemoveApplicationButton,
                    CancelText = UserInterface.CloseApplication
                };
                result = await _userDialogs.ConfirmAsync(dialog, _fakeGpsCancelToken.Token);
                // On the second dialog, OK means remove the app and Cancel means close the
                // application.
                if (result)
                {
                    _utilitiesService.OpenAppSettings(mockLocationApp.packageName);
                    return;
                }

                //If we are on Android and 'Exit' was pressed - close application
                if (_utilitiesService.CurrentOS == "Android")
                {
                    _utilitiesService.Close();
                    return;
                }

                // Outside Android, the main view model is closed instead of the process.
                await _mainViewModel.Close();
            }
            catch (TaskCanceledException)
            {
                _fakeGpsCancelToken = null;
            }
            finally
            {
                // Cleared on every exit, including the returns above, so a still-installed app
                // triggers a new dialog on the next run.
                _fakeGpsCancelToken = null;
            }
        }

        /// <summary>
        /// Uses the same open-dialog pattern for GPS. When GPS is on, any open dialog is cancelled.
        /// When it is off, one dialog is shown, where OK opens location settings and Cancel closes
        /// the app.
        /// </summary>
        public async void CheckIfGpsEnabled()
        {
            if (_utilitiesService.CheckIfGpsEnabled())
            {
                if (_gpsEnabledCancelToken is null)
                    return;

                _gpsEnabledCancelToken.Cancel();
                _gpsEnabledCancelToken = null;
                return;
            }

            if (_gpsEnabledCancelToken != null) //Another instance of dialog is created already
                return;

            _gpsEnabledCancelToken = new CancellationTokenSource();
            var dialog = new ConfirmConfig()
            {
                AndroidStyleId = Mvx.IoCProvider.Resolve<IResourceHelper>().TaskInProgressConfirmDialogStyle,
                Title = UserInterface.Gps_NotWorking_Title,
                Message = UserInterface.Gps_NotWorking_Message,
                OkText = UserInterface.Gps_NotWorking_StartGpsButton,
                CancelText = UserInterface.CloseApplication
            };
            try
            {
                var result = await _userDialogs.ConfirmAsync(dialog, _gpsEnabledCancelToken.Token);
                if (result)
                {
                    _utilitiesService.OpenLocationSettings();
                    return;
                }

                if (_utilitiesService.CurrentOS == "Android")
                {
                    _utilitiesService.Close();
                    return;
                }

                await _mainViewModel.Close();
            }
            catch (TaskCanceledException)
            {
                _gpsEnabledCancelToken = null;
            }
            finally
            {
                _gpsEnabledCancelToken = null;
            }
        }
    }
}
