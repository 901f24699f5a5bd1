/*
 * Each run clears the cancel-failed flag on accepted tasks in the main list.
 * VerifyAppRequiredVersion is a separate public async void check that compares the installed
 * version with the required versions from settings. When the installed version is outdated, it
 * shows one store-update dialog at a time, tracked by a CancellationTokenSource that is cancelled
 * once the version becomes acceptable.
 */
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Acr.UserDialogs;
using MvvmCross;
using LorviNo.Core.Data.Models;
using LorviNo.Core.Helpers.Settings;
using LorviNo.Core.Interfaces;
using LorviNo.Core.Models.Tasks;
using LorviNo.Core.Resources;
using LorviNo.Core.ViewModels.Main;

namespace LorviNo.Core.Services.Jobs
{
    public class NewTasksObtainerJob : Job
    {
        private readonly IUtilitiesService _utilitiesService;
        private readonly IUserDialogs _userDialogs;
        private readonly MainViewModel _mainViewModel;
        private CancellationTokenSource _versionCheckCancelToken;

        public NewTasksObtainerJob(
            IUtilitiesService utilitiesService,
            IUserDialogs userDialogs,
            MainViewModel mainViewModel)
        {
            _utilitiesService = utilitiesService;
            _userDialogs = userDialogs;
            _mainViewModel = mainViewModel;
        }

        protected override async Task OnExecuted()
        {
            SetCancelFailedForTasks();
        }

private void SetCancelFailedForTasks()
        {
            // The result is null when ItemsSource or its Items is null; the Where is lazy and runs
            // during the loop below.
            var acceptedTasks = _mainViewModel.ItemsSource
                ?.Items
                ?.OfType<AgentTaskLight>()
                .Where(t => t.TaskState == TaskState.Accepted &&
                            t.CancelFailed);

            if (acceptedTasks is null)
                return;

            // Clears the flag that TaskTimeChangeNotifyJob sets on a task whose cancel request
            // failed.
            foreach (var agentTask in acceptedTasks)
                agentTask.CancelFailed = false;
        }

        public async void VerifyAppRequiredVersion()
        {
            var actualVersion = _utilitiesService.GetAppVersion();
            var requiredVersions = LorviNoSettings.RequiredAppVersion;
            var requirediOSVersions = LorviNoSettings.RequirediOSAppVersion;

            // Split uses the Android setting even on iOS. Entries are not trimmed one by one, so
            // the later Contains compares exact strings.
            var splittedVersions = requiredVersions.Trim().Split(',');
            var reqVersion = _utilitiesService.CurrentOS == "iOS" ? requirediOSVersions : requiredVersions;
            var requiredVersion = System.Version.Parse(reqVersion == "notset" || string.IsNullOrWhiteSpace(reqVersion) || splittedVersions.Count() > 1 ? "0.0.0.0" : reqVersion);
            var currentAppVersion = System.Version.Parse(reqVersion == "notset" || splittedVersions.Count() > 1 ? "0.0.0.0" : actualVersion);

            //if multiple 'required app versions' exists - do not (yet) notify the user about required versions, but check all of them
            if (splittedVersions.Count() > 1)
            {
                requiredVersion = System.Version.Parse("1.0.0.0");
            }


            if (string.IsNullOrEmpty(reqVersion)
                || string.IsNullOrWhiteSpace(reqVersion)
                || reqVersion == "notset"
                //if required version is lower than current app version - do not show the message
                || requiredVersion <= currentAppVersion
                //if multiple required versions exist and installed version is among them - do not notify the user
                || splittedVersions.Contains(actualVersion))
            {
                // The version is acceptable now, so any open dialog is cancelled and the flag is
                // cleared.
                if (_versionCheckCancelToken is null) return;
                _versionCheckCancelToken.Cancel();
                _versionCheckCancelToken = null;
                return;
            }

            if (_versionCheckCancelToken != null) //Another instance of dialog is created already
                return;

            _versionCheckCancelToken = new CancellationTokenSource();
            var dialog = new ConfirmConfig()
            {
                AndroidStyleId = Mvx.IoCProvider.Resolve<IResourceHelper>().TaskInProgressConfirmDialogStyle,
                Title = UserInterface.Wrong_Version_Title,
                Message = UserInterface.Wrong_Version_Message,
                OkText = UserInterface.Wrong_Version_Button,
                CancelText = UserInterface.Corona_VersionCheck_Later
            };
            try
            {
                var result = await _userDialogs.ConfirmAsync(dialog, _versionCheckCancelToken.Token);
                if (result)
                {
                    var packageName = Mvx.IoCProvider.Resolve<IUtilitiesService>().PackageName;
                    // Starts as the Play Store page built from the package name and is replaced on
                    // iOS by an App Store slug.
                    var appUri = $"https://play.google.com/store/apps/details?id={packageName}";
                    if (_utilitiesService.CurrentOS == "iOS")
                    {
                        var appTitle = UserInterface.ApplicationTitle;
                        // The slug lowercases the title, turns spaces into hyphens and drops
                        // everything but letters and hyphens, so "My App 2" becomes "my-app-".
                        appTitle = new string(appTitle.Replace(' ', '-')
                                        .ToLowerInvariant()
                                        .Where(c => char.IsLetter(c) || (c == '-')).ToArray());
                        appUri = $"https://appstore.com/{appTitle}";


                    }

                    _utilitiesService.OpenUrl(appUri);
                }
            }
            catch (TaskCanceledException)
            {
                _versionCheckCancelToken = null;
            }
            finally
            {
                // Cleared after every outcome, so the next call can show the dialog again.
                _versionCheckCancelToken = null;
            }

        }
    }

}
