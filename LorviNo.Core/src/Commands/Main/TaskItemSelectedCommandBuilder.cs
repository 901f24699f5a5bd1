/*
 * Stores the tapped task as MainViewModel.SelectedAgentTask and completes at once.
 */
using System.Threading.Tasks;
using LorviNo.Core.Commands.Base;
using LorviNo.Core.Models.Tasks;
using LorviNo.Core.ViewModels.Main;

namespace LorviNo.Core.Commands.Main
{
    public class TaskItemSelectedCommandBuilder : AsyncGuardedCommandBuilder<TaskModelLight>
    {
        private readonly MainViewModel _mainViewModel;

        public TaskItemSelectedCommandBuilder(MainViewModel mainViewModel)
        {
            _mainViewModel = mainViewModel;
        }

        protected override Task ExecuteCommandAction(TaskModelLight item)
        {
            // The item is assigned as given, including null.
            _mainViewModel.SelectedAgentTask = item;
            return Task.FromResult(true);
        }
    }
}
