/*
 * Backs the main settings screen, exposing the user's full name, profile picture URL and a
 * login-type flag, plus commands that open profile and notification settings. Each time the screen
 * resumes, GetInfo sets the flag from the stored login type and refreshes the name and URL from
 * the settings service.
 */
using System;
using Acr.UserDialogs;
using MvvmCross.ViewModels;
using MvvmCross;
using System.Runtime.CompilerServices;
using LorviNo.Core.ViewModels.Base;
using MvvmCross.Commands;
using System.Windows.Input;
using LorviNo.Core.Helpers.Settings;
using LorviNo.Core.Interfaces;
using System.Resources;
using LorviNo.Core.Data.DataStructures;
using Xamarin.Essentials;
using Newtonsoft.Json;
using LorviNo.Core.Commands.Profile;
using LorviNo.Core.Commands.Base;
using LorviNo.Core.ViewModels;
using LorviNo.Core.Services.Settings;
using LorviNo.Core.Messenging.Observers.Main;
using Plugin.Permissions;
using LorviNo.Core.Services.Pictures;
using LorviNo.Core.Data.Models;

namespace LorviNo.Core.ViewModels.Settings
{
    public class SettingsViewModel : BaseApplicationMvxViewModel<string>
    {
        /// <summary>
        /// A new command is built each time this property is read.
        /// </summary>
        public ICommand OpenProfileSettingsCommand => new OpenProfileSettingsCommandBuilder(this).BuildCommand();

        public ICommand OpenNotificationSettingsCommand => new OpenNotificationSettingsCommandBuilder(this).BuildCommand();

        private string _fullName;
        private string _urlPath;
        private bool _loggedThroughKD;

        public string UrlPath
        {
            get => _urlPath;
            set => SetProperty(ref _urlPath, value);
        }

        public string FullName
        {
            get => _fullName;
            set => SetProperty(ref _fullName, value);
        }

        public bool LoggedThroughKD
        {
            get => _loggedThroughKD;
            set => SetProperty(ref _loggedThroughKD, value);
        }

        public override void Resumed()
        {
            base.Resumed();

            GetInfo();
        }

        private async void GetInfo()
        {
            // Set before the service call, so the flag is updated even when the request fails.
            LoggedThroughKD = LorviNoSettings.LoginType == LoginType.Firebase;

            var result = await Mvx.IoCProvider.Resolve<ISettingsService>().GetUserInfo();

            // On failure, the previous name and URL are kept.
            if (result.IsSuccess)
            {
                // Joins the name and surname with a space; when both are null or empty the result
                // is a single space, which the next check turns into an empty string.
                FullName = result.Results.Name + " " + result.Results.Surname;

                if (string.IsNullOrWhiteSpace(FullName))
                {
                    FullName = string.Empty;
                }

                UrlPath = result.Results.ProfileUrl;
            }
        }
    }
}
