/*
 * Worker variant of the command center. It adds no items and passes the tasks service to the base
 * class. Its item-selected command is getter-only, and the constructor leaves it null.
 */
using MvvmCross.Commands;
using LorviNo.Core.Helpers.Settings;
using LorviNo.Core.Models.CommandCenter;
using LorviNo.Core.Services.Tasks;

namespace LorviNo.Core.ViewModels.CommandCenter
{
    public class AgentWorkerCommandCenterViewModel:CommandCenterViewModel
    {
        public AgentWorkerCommandCenterViewModel(ITasksService tasksService) : base(tasksService) { }

        public override void Prepare(string parameter)
        {
            base.Prepare(parameter);
            var result = LorviNoSettings.IsMapVisible;
        }

        public override IMvxCommand<CommandCenterItem> CommandCenterItemSelected
        {
            get;
        }
    }
}
