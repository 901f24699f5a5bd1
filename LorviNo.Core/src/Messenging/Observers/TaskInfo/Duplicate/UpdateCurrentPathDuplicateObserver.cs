/*
 * Rebuilds command paths inside a duplicate item when a selectable option is picked. The handler
 * finds the expanded duplicate item whose command groups hold an options command containing that
 * option. For each group, except those whose matching command is a rate command, CreatePathFor
 * follows NextCommandId links and replaces the group's contents with the resulting chain, reusing
 * commands already in the group or creating them from templates. Afterwards the item's completed
 * notification and the footer check are raised.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using LorviNo.Core.Commands.Duplicate;
using LorviNo.Core.Messenging.Messages.Tasks;
using LorviNo.Core.Models.Duplicate;
using LorviNo.Core.Models.Tasks;
using LorviNo.Core.Models.Tasks.Command;
using LorviNo.Core.ViewModels.Duplicate;

namespace LorviNo.Core.Messenging.Observers.TaskInfo.Duplicate
{
    public class UpdateCurrentPathDuplicateObserver : Base.MvxMessageObserver<UpdateCurrentPathMessage>
    {
        private readonly CommandDuplicateViewModel _commandDuplicateViewModel;

        public UpdateCurrentPathDuplicateObserver(CommandDuplicateViewModel commandDuplicateViewModel) : base(false)
        {
            _commandDuplicateViewModel = commandDuplicateViewModel;
        }

        protected override void OnMessageArrived(UpdateCurrentPathMessage messageToHandle)
        {
            if (messageToHandle.Sender is not SelectableOption selectedOption)
            {
                return;
            }

            // The returned task is not awaited, so this method returns before the path rebuilding
            // finishes.
            UpdateDuplicatesCollection(selectedOption);
        }

        private async Task UpdateDuplicatesCollection(SelectableOption selectedOption)
        {
            // Only the first expanded item with a matching option is updated. A null view model,
            // duplicate or collection yields null, and then nothing happens.
            DuplicateItem currentItem = _commandDuplicateViewModel?.TaskCommandDuplicate?.DuplicatedItemsCollection?
                .FirstOrDefault(d => d.IsExpanded && d.SubtasksCollection.OfType<TaskCommandGroup>().Any(gr => gr.SubtasksCollection.OfType<ITaskCommandOptions>().Any(c => c.ContainsOption(selectedOption))));
            if (currentItem == null)
            {
                return;
            }
            
            foreach (TaskCommand command in currentItem.SubtasksCollection)
            {
                if (command is TaskCommandGroup commandGroup)
                {
                    // Groups whose option-holding command is a TaskCommandRate keep their path. A
                    // group with no matching option passes a null starting point, so its path is
                    // walked from its first command.
                    if (commandGroup.SubtasksCollection.FirstOrDefault(c => c is ITaskCommandOptions options && options.ContainsOption(selectedOption)) is TaskCommandRate)
                    {
                        continue;
                    }

                    // DuplicateSetId must have a value here, because it is stamped onto every
                    // command of the new path.
                    await CreatePathFor(commandGroup, this._commandDuplicateViewModel.TaskCommandDuplicate.ItemsSource, selectedOption, command.DuplicateSetId.Value, commandGroup.SubtasksCollection.FirstOrDefault(c => c is ITaskCommandOptions options && options.ContainsOption(selectedOption)));
                }
            }
            
            currentItem.CompletedPropertyChanged();
            _commandDuplicateViewModel.RaiseCompletedFooterCheck();
        }

        private async Task CreatePathFor(TaskCommandGroup group, IEnumerable<TaskCommand> source, SelectableOption selectedOption, int duplicateSetId, TaskCommand startingPoint = null)
        {
            var fullPath = group.SubtasksCollection.ToList();
            // Without a starting point the walk begins at the group's first command. An empty
            // group is left untouched.
            var command = startingPoint ?? fullPath.FirstOrDefault();

            if (command == null)
            {
                return;
            }

            var sourceList = source?.ToList();

            // When the group's own Subtasks list is non-empty, it replaces the passed source as
            // the template list.
            if (group.Subtasks != null && group.Subtasks.Any())
            {
                sourceList = group.Subtasks.ToList();
            }

            var newPath = new List<TaskCommand>();

            var nextId = command.NextCommandId;

            while (nextId != null)
            {
                // At the starting point the next id comes from the selected option's
                // AssignedCommandId instead of the command's NextCommandId, so AssignedCommandId
                // must have a value.
                if (command == startingPoint)
                {
                    nextId = selectedOption.AssignedCommandId.Value;
                }

                // Each id is looked up first among the group's current commands, then in the
                // templates. A command found in either place is added, and the walk follows its
                // NextCommandId. The walk stops only when an id is in neither list or the chain
                // ends. Example: for group [O, A], where O's option assigns B and the templates
                // hold B (next C) and C (next null), B and C are built from templates and newPath
                // becomes [B, C].
                command = fullPath.FirstOrDefault(x => x.CommandId == nextId);
                var commandFromSource = sourceList?.FirstOrDefault(x => x.CommandId == nextId);

                if (command == null && commandFromSource != null)
                {
                    command = await DuplicateHelpers.CreateTaskCommandFromTemplate(commandFromSource);
                }
                else
                {
                    nextId = null;
                }

                if (command != null)
                {
                    command.DuplicateSetId = duplicateSetId;
                    newPath.Add(command);
                    nextId = command.NextCommandId;
                }
            }

            if (startingPoint != null)
            {
                // Everything after the starting point is dropped and the new path is appended. In
                // the example, [O, A] becomes [O, B, C], and CommandsInitialized is called on B
                // and C.
                var indexOfStartingPoint = group.SubtasksCollection.IndexOf(startingPoint);
                var itemsToRemove = group.SubtasksCollection.Count - indexOfStartingPoint - 1;

                for (int i = 0; i < itemsToRemove; i ++)
                {
                    group.SubtasksCollection.RemoveAt(group.SubtasksCollection.Count - 1);
                }

                foreach (var item in newPath)
                {
                    group.SubtasksCollection.Add(item);
                    item.CommandsInitialized();
                }
            }
            else
            {
                // Without a starting point the group's contents are replaced by newPath, and
                // CommandsInitialized is not called on those commands here.
                group.SubtasksCollection.Clear();
                group.SubtasksCollection.AddRange(newPath);
            }
        }
    }
}
