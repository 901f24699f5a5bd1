/*
 * Runs the location-permission step before the app starts. Resuming the screen calls
 * CheckPermissions, which asks for location access once per instance, reports any exception from
 * the permission plugin to App Center, and then executes ProceedToStartCommand whatever the answer
 * was. That command opens the main screen while the stored access token is unexpired and opens
 * language selection otherwise. CheckLocationPermission is a separate path that sets the custom
 * dialog flags the view binds to.
 */
using System;
using System.Collections.Generic;
using System.Net;
using Microsoft.AppCenter.Crashes;
using MvvmCross.Commands;
using Plugin.Permissions;
using Plugin.Permissions.Abstractions;
using LorviNo.Core.Commands.Login;
using LorviNo.Core.Configuration;
using LorviNo.Core.Resources;
using LorviNo.Core.Services;
using LorviNo.Core.ViewModels.Base;
using LorviNo.Core.ViewModels.Main;
using LorviNo.Core.ViewModels.Wallet;
using LorviNo.Networking.Helpers;
using LorviNo.Networking.Models.Responses.Authentication;

namespace LorviNo.Core.ViewModels.Login
{
    using Settings = LorviNo.Networking.Helpers.Settings;

    public class LocationPermissionsViewModel : BaseApplicationMvxViewModel<string>
    {
        private readonly IUtilitiesService _utilitiesService;
        private bool _customDialogVisibility;
        private bool _didUserDisabledPermissions;
        /// <summary>
        /// Re-request counter for CheckLocationPermission: a denied status is asked again only
        /// while this is negative, and each retry raises it by one.
        /// </summary>
        private int _shouldAlreadyDirectToSystemPermissions;

        private bool _checked;

        private object _key = new object();
        public LocationPermissionsViewModel(IUtilitiesService utilitiesService)
        {
            _utilitiesService = utilitiesService;
        }

        public override void Prepare(string parameter)
        {
            DidUserDisabledPermissions = false;
            CustomDialogVisibility = true;
        }
        public override async void Resumed()
        {
            base.Resumed();
            await CheckPermissions();
        }

        public bool CustomDialogVisibility
        {
            get => _customDialogVisibility;
            set
            {
                _customDialogVisibility = value;
                RaisePropertyChanged(nameof(CustomDialogVisibility));
            }
        }

        public bool DidUserDisabledPermissions
        {
            get => _didUserDisabledPermissions;
            set
            {
                _didUserDisabledPermissions = value;
                RaisePropertyChanged(nameof(DidUserDisabledPermissions));
            }
        }

        public async System.Threading.Tasks.Task CheckPermissions()
        {
            // The flag is set under the lock before any await, so a second call that arrives while
            // the first is waiting on the system dialog returns at once.
            lock (_key)
            {
                if (_checked)
                    return;
                _checked = true;
            }

            try
            {
                var locationStatus = await CrossPermissions.Current.CheckPermissionStatusAsync<LocationPermission>();
                if (locationStatus != PermissionStatus.Granted)
                    await CrossPermissions.Current.RequestPermissionAsync<LocationPermission>();
            }
            catch (Exception e)
            {
                Crashes.TrackError(e);
            }
            // This runs outside the try block, so a granted, denied or failed check all lead to
            // navigation.
            ProceedToStartCommand.Execute();
        }

        public IMvxCommand ProceedToStartCommand => new MvxCommand(async () =>
        {
            // The token counts as valid while TokenDate plus AccessTokenExpiresIn seconds is later
            // than local DateTime.Now, so a token dated 10:00 with 3600 seconds counts until
            // 11:00. A missing user or client id passes null as the parameter.
            if (Settings.Authorization != null &&
                Settings.Authorization.TokenDate.Add(TimeSpan.FromSeconds(Settings.Authorization.AccessTokenExpiresIn)) >
                DateTime.Now)
                await NavigateTo<MainViewModel, string>(Settings.Authorization?.User?.ClientId?.ToString());
            else
                await NavigateTo<ChangeLanguageViewModel, string>("true");
        });
        
        public IMvxCommand OpenSystemPermissionDialog => new OpenSystemPermissionDialogCommand(this, _utilitiesService).BuildCommand();
        
        public async System.Threading.Tasks.Task CheckLocationPermission()
        {
            var status = await CrossPermissions.Current.CheckPermissionStatusAsync(Permission.Location);

            if (status != PermissionStatus.Granted)
            {
                Dictionary<Permission, PermissionStatus> results =
                    await CrossPermissions.Current.RequestPermissionsAsync(Permission.Location);
                // If the result lacks the location key, the status from the first check is kept.
                if (results.ContainsKey(Permission.Location))
                    status = results[Permission.Location];
            }

            if (status == PermissionStatus.Granted)
                ProceedToStartCommand.Execute();

            // Apart from the retry case, every outcome, a granted one included, reaches the else
            // branch and sets both dialog flags.
            if (status == PermissionStatus.Denied && _shouldAlreadyDirectToSystemPermissions < 0)
            {
                _shouldAlreadyDirectToSystemPermissions++;
                await CheckLocationPermission();
            }
            else
            {
                DidUserDisabledPermissions = true;
                CustomDialogVisibility = true;
            }
        }
    }
}
