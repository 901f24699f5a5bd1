/*
 * Handles the location permission dialog button in two ways. If the user had disabled the
 * permission, it opens the app settings and resets that flag. Otherwise it hides the custom dialog
 * and re-runs the view model's location permission check.
 */
using System.Threading.Tasks;
using LorviNo.Core.Commands.Base;
using LorviNo.Core.Services;
using LorviNo.Core.ViewModels.Login;

namespace LorviNo.Core.Commands.Login
{
    public class OpenSystemPermissionDialogCommand : AsyncGuardedCommandBuilder
    {
        private readonly LocationPermissionsViewModel _locationPermissionsViewModel;
        private readonly IUtilitiesService _utilitiesService;

        public OpenSystemPermissionDialogCommand(LocationPermissionsViewModel locationPermissionsViewModel, IUtilitiesService utilitiesService)
        {
            _locationPermissionsViewModel = locationPermissionsViewModel;
            _utilitiesService = utilitiesService;
        }

        protected override async Task ExecuteCommandAction()
        {

            if (_locationPermissionsViewModel.DidUserDisabledPermissions)
            {
                // The flag is reset after opening settings, so the next press takes the other
                // branch and checks the permission again.
                _utilitiesService.OpenAppSettings();
                _locationPermissionsViewModel.DidUserDisabledPermissions = false;
            }
            else
            {
                _locationPermissionsViewModel.CustomDialogVisibility = false;
                await _locationPermissionsViewModel.CheckLocationPermission();
            }
        }
    }
}
