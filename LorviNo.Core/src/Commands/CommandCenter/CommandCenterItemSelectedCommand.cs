/*
 * Toggles the expanded state of a selected command center item and writes the item back into the
 * view model's collection at the index it already holds. Items of type CommandCenterMyTasksItem
 * are ignored. The command does no asynchronous work, so each path returns an already completed
 * task.
 */
using System.Threading.Tasks;
using LorviNo.Core.Commands.Base;
using LorviNo.Core.Models.CommandCenter;
using LorviNo.Core.ViewModels.CommandCenter;

namespace LorviNo.Core.Commands.CommandCenter
{
	public class CommandCenterItemSelectedCommand : AsyncGuardedCommandBuilder<CommandCenterItem>
    {
        private readonly AgentCommandCenterViewModel _agentCommandCenterViewModel;

        public CommandCenterItemSelectedCommand(AgentCommandCenterViewModel agentCommandCenterViewModel)
        {
            _agentCommandCenterViewModel = agentCommandCenterViewModel;
        }

        protected override Task ExecuteCommandAction(CommandCenterItem item)
        {
            // My-tasks items keep their current expanded state, and the collection is not touched.
            if (item is CommandCenterMyTasksItem)
            {
                return Task.FromResult(this);
            }

            item.IsExpanded = !item.IsExpanded;

            // The item is assigned back into its own slot, so the collection holds the same
            // objects afterward. Only the replace operation itself is the effect of these two
            // lines.
            var index = _agentCommandCenterViewModel.CommandCenterItemCollection.IndexOf(item);
            _agentCommandCenterViewModel.CommandCenterItemCollection[index] = item;

            return Task.FromResult(this);
        }
    }
}
