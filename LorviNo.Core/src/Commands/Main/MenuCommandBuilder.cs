/*
 * Opens the worker menu or the agent menu, chosen by the IsWorker setting, then asks the
 * navigating object to hide its bottom panel.
 */
using System.Threading.Tasks;
using LorviNo.Core.Commands.Base;
using LorviNo.Core.Helpers.Settings;
using LorviNo.Core.ViewModels.Base;
using LorviNo.Core.ViewModels.Menu;
using LorviNo.Core.ViewModels.Tasks;


namespace LorviNo.Core.Commands.Main
{
	public class MenuCommandBuilder : AsyncGuardedCommandBuilder
	{
		private readonly INavigatingObject _navigatingObject;

		public MenuCommandBuilder(INavigatingObject navigatingObject)
		{
			_navigatingObject = navigatingObject;
		}

		protected override Task ExecuteCommandAction()
		{
			// Navigation is started without being awaited, so the panel is hidden and the command
			// completes while navigation may still be running.
			if (LorviNoSettings.IsWorker)
				_navigatingObject.NavigateTo<AgentWorkerMenuViewModel, string>(string.Empty);
			else
				_navigatingObject.NavigateTo<AgentMenuViewModel, string>(string.Empty);
			
			_navigatingObject.ShowBottomPanel?.Invoke(false, null);

			return Task.FromResult(true);
		}
	}
}
