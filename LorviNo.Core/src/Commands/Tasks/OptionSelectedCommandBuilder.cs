/*
 * Implements single-choice selection for a TaskCommandOptions: the chosen option is checked and
 * every other option unchecked. The command is then marked completed, and a PartChangedMvxMessage
 * is published.
 */
using LorviNo.Core.Commands.Base;
using LorviNo.Core.Messenging.Messages.Training;
using LorviNo.Core.Models.Tasks;
using LorviNo.Core.Models.Tasks.Command;
using LorviNo.Core.Services;
using System.Threading.Tasks;

namespace LorviNo.Core.Commands.Tasks
{
    public class OptionSelectedCommandBuilder : AsyncGuardedCommandBuilder<SelectableOption>
    {
        private readonly TaskCommandOptions _selectableCommand;

        public OptionSelectedCommandBuilder(TaskCommandOptions selectableCommand)
        {
            _selectableCommand = selectableCommand;
        }

        protected override Task ExecuteCommandAction(SelectableOption item)
        {
            foreach (var option in _selectableCommand.Options)
            {
                // Options are compared with ==. If the item matches none of them, all options end
                // up unchecked, but the command is still marked completed.
                if (item == option)
                {
                    option.IsChecked = true;
                }
                else
                {
                    option.IsChecked = false;
                }
            }

            _selectableCommand.IsCompleted = true;

            ServicesLocation.Messenger.Publish(new PartChangedMvxMessage(this));

            return Task.FromResult(this);
        }
    }
}
