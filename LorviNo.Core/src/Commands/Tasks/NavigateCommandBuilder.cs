/*
 * Opens an external navigation app at the selected location of a task that is held only through a
 * weak reference.
 */
namespace LorviNo.Core.Commands.Tasks
{
	using System;
	using System.Threading.Tasks;
	using Base;
	using Models.Tasks;
	using MvvmCross;
	using Services.Map;

	public class NavigateCommandBuilder : AsyncGuardedCommandBuilder
	{
		private WeakReference<TaskModelLight> _reference;
		private INavigationService _navigationService;

		public NavigateCommandBuilder(WeakReference<TaskModelLight> reference)
		{
			_reference = reference;
			_navigationService = Mvx.IoCProvider.Resolve<INavigationService>();
		}

		protected override Task ExecuteCommandAction()
		{
			// If the task has been collected, nothing is opened and the command still completes
			// normally.
			if (_reference.TryGetTarget(out var task))
			{
				_navigationService.OpenNavigationApp(
					task.SelectedLocation.Name,
					task.SelectedLocation.Latitude,
					task.SelectedLocation.Longitude);
			}

			return Task.FromResult(true);
		}
	}
}
