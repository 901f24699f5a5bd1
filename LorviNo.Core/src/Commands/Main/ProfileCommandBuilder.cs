/*
 * Handles the profile action by awaiting navigation, with an empty string parameter, to one of two
 * screens chosen by LorviNoSettings.IsWorker. Worker users go to the worker list and everyone else
 * goes to the agent command center. The bottom panel is hidden only after that navigation
 * completes.
 */
using System.Threading.Tasks;
using LorviNo.Core.Commands.Base;
using LorviNo.Core.Helpers.Settings;
using LorviNo.Core.ViewModels.CommandCenter;
using LorviNo.Core.ViewModels.Main;
using LorviNo.Core.ViewModels.Tasks;

namespace LorviNo.Core.Commands.Main
{
    public class ProfileCommandBuilder : AsyncGuardedCommandBuilder
    {
        private readonly MainViewModel _mainViewModel;

        public ProfileCommandBuilder(MainViewModel mainViewModel)
        {
            _mainViewModel = mainViewModel;
        }

        protected override async Task ExecuteCommandAction()
        {
            if (LorviNoSettings.IsWorker)
            {
                await _mainViewModel.NavigateTo<AgentWorkerListViewModel, string>(string.Empty);
            }
            else
            {
                await _mainViewModel.NavigateTo<AgentCommandCenterViewModel,string>(string.Empty);
            }

            // Passes false and null to ShowBottomPanel. The null-conditional call means nothing
            // happens when no handler is assigned.
            _mainViewModel.ShowBottomPanel?.Invoke(false, null);
        }
    }
}
