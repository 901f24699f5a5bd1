/*
 * Declares a login view model that takes a string navigation parameter but adds no fields,
 * commands or overrides, so all of its behaviour comes from BaseApplicationMvxViewModel.
 */
using Microsoft.AppCenter.Crashes;
using MvvmCross.Commands;
using Plugin.Permissions;
using Plugin.Permissions.Abstractions;
using LorviNo.Core.Commands.Login;
using LorviNo.Core.Configuration;
using LorviNo.Core.Resources;
using LorviNo.Core.Services;
using LorviNo.Core.ViewModels.Base;
using LorviNo.Networking.Helpers;
using LorviNo.Networking.Models.Responses.Authentication;

namespace LorviNo.Core.ViewModels.Login
{
    public class LocationPermissionsFragmentViewModel : BaseApplicationMvxViewModel<string>
    {
        public LocationPermissionsFragmentViewModel()
        {
        }
    }
}
