/*
 * Offers a command that opens the app's system settings and a command for returning from them. On
 * return, the screen stays open unless location permission is granted. When it is granted, the
 * screen waits until the location service reports a location and then closes.
 */
using LorviNo.Core.Commands.Base;
using LorviNo.Core.ViewModels.Base;
using Plugin.Permissions;
using Plugin.Permissions.Abstractions;
using static LorviNo.Core.Services.ServicesLocation;

namespace LorviNo.Core.ViewModels.Utilities
{
	public class GeolocationPermissionGuardViewModel : BaseApplicationMvxViewModel<string>
	{
		public MvvmCross.Commands.MvxCommand NavigateToSettingsCommand =>
		new MvxExceptionGuardedCommand(() =>
		{
			CrossPermissions.Current.OpenAppSettings();
		});

		public MvvmCross.Commands.MvxCommand OnBackFromSettingsCommand 
		{ 
			get
			{
				return new MvxExceptionGuardedCommand(async () =>
				{
					if (await CrossPermissions.Current.CheckPermissionStatusAsync(Permission.Location) != PermissionStatus.Granted)
						return;
					await LocationService.WaitTillAnyLocationProvided();
					Close();
				});
			}
		}
	}
}
