/*
 * Recentres the map on the user. It refreshes the view model's location, animates the map to the
 * most recent location at zoom 17.5, re-enables self tracking and restarts the location service.
 */
using System.Threading.Tasks;
using LorviNo.Core.Commands.Base;
using LorviNo.Core.ViewModels.Main;

namespace LorviNo.Core.Commands.Main
{
	public class MoveToMyLocationCommandBuilder : AsyncGuardedCommandBuilder
	{
		private readonly MainViewModel _mainViewModel;

		public MoveToMyLocationCommandBuilder(MainViewModel mainViewModel)
		{
			_mainViewModel = mainViewModel;
		}

		protected override Task ExecuteCommandAction()
		{
			_mainViewModel.OnLocationUpdated();
			var currentLocation = Services.ServicesLocation.LocationService.MostRecentLocation;

			_mainViewModel.GoogleMapHandler.AnimateToGeolocation(currentLocation, 17.5f);
			// Tracking is switched on both in the map handler and in the view model flag so the
			// two agree.
			_mainViewModel.GoogleMapHandler.IsSelfTrackingEnabled = true;
			_mainViewModel.SelfTrackingDisabled = false;

			// Restart location service
			Services.ServicesLocation.LocationService?.Start();

			return Task.FromResult(true);
		}
	}
}
