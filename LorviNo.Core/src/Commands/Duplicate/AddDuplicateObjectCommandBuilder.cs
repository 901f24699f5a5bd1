/*
 * Appends one new duplicate set to a duplicate command. It returns early when the view model input
 * or the footer's adding is disabled. Otherwise it clones the template command through
 * DuplicateHelpers and stamps the clone, plus any group subtasks, with location, command and set
 * ids. It then builds a numbered name, wraps the clone in a DuplicateItem, adds that to the
 * command's DuplicatedItemsCollection and tells the footer to re-evaluate its add state.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using MvvmCross.ViewModels;
using LorviNo.Core.Commands.Base;
using LorviNo.Core.Models.Duplicate;
using LorviNo.Core.Models.Tasks;
using LorviNo.Core.Models.Tasks.Command;
using LorviNo.Core.ViewModels.Duplicate;

namespace LorviNo.Core.Commands.Duplicate
{
    public class AddDuplicateObjectCommandBuilder : AsyncGuardedCommandBuilder
    {
        /// <summary>
        /// Footer whose IsAddingDisabled flag gates the command and which is notified after each
        /// addition.
        /// </summary>
        private readonly DuplicateFooter _duplicateFooter;
        private readonly CommandDuplicateViewModel _commandDuplicateViewModel;

        public AddDuplicateObjectCommandBuilder(DuplicateFooter duplicateFooter, CommandDuplicateViewModel commandDuplicateViewModel)
        {
            _duplicateFooter = duplicateFooter;
            _commandDuplicateViewModel = commandDuplicateViewModel;
        }

        protected override async Task ExecuteCommandAction()
        {
            // Both guards run before any cloning, so a disabled screen or a footer limit leaves
            // the collection untouched.
            if (_commandDuplicateViewModel.InputDisabled)
                return;

            if (_duplicateFooter.IsAddingDisabled)
                return;

            var taskCommand =
                await
                    DuplicateHelpers.CreateTaskCommandFromTemplate(_commandDuplicateViewModel.TaskCommandDuplicate
                        .DuplicateItemTemplate);

            // A null clone ends the command without adding anything.
            if (taskCommand == null)
                return;

            taskCommand.LocationId = _commandDuplicateViewModel.TaskCommandDuplicate.LocationId;
            taskCommand.DuplicateCommandId = _commandDuplicateViewModel.TaskCommandDuplicate.CommandId;
            
            // start from 0!
            if (_commandDuplicateViewModel.TaskCommandDuplicate.DuplicatedItemsCollection.Any())
            {
                // Set ids are one more than the current highest id, not the count: with existing
                // ids 0, 1 and 4 the new set gets 5, and an empty collection starts at 0.
                taskCommand.DuplicateSetId = _commandDuplicateViewModel.TaskCommandDuplicate.DuplicatedItemsCollection
                                                 .Max(i => i.Id) + 1;
            }
            else
            {
                taskCommand.DuplicateSetId = 0;
            }
            

            // Group commands keep subtasks in two collections, and both are stamped so every
            // subtask carries the same location, duplicate command and set id as the group.
            if (taskCommand is TaskCommandGroup taskGroup)
            {
                foreach (var command in taskGroup.SubtasksCollection)
                {
                    command.LocationId = taskCommand.LocationId;
                    command.DuplicateCommandId = taskCommand.DuplicateCommandId;
                    command.DuplicateSetId = taskCommand.DuplicateSetId;
                }

                foreach (var command in taskGroup.Subtasks)
                {
                    command.LocationId = taskCommand.LocationId;
                    command.DuplicateCommandId = taskCommand.DuplicateCommandId;
                    command.DuplicateSetId = taskCommand.DuplicateSetId;
                }

            }
            // The displayed number is one-based: set id 0 turns the name "Item" into "Item 1".
            taskCommand.DuplicatedItemName = string.Format("{0} {1}", taskCommand.DuplicatedItemName,
                taskCommand.DuplicateSetId + 1);

            // The item's Id mirrors the zero-based set id; DuplicateSetId was assigned on every
            // path above, so .Value has a value here.
            var duplicateItem = new DuplicateItem
            {
                // set id start from 0!
                Id = taskCommand.DuplicateSetId.Value,
                ItemName = taskCommand.DuplicatedItemName,
                SubtasksCollection = new MvxObservableCollection<TaskCommand>
                {
                    taskCommand
                }
            };

            _commandDuplicateViewModel.TaskCommandDuplicate.DuplicatedItemsCollection.Add(duplicateItem);

            // Lets the footer recompute its add state now that the collection has grown.
            _duplicateFooter.RaiseAddInputChange();
        }
    }

    public static class DuplicateHelpers
    {
        /// <summary>
        /// Clones the template's original data and copies its identifiers and display fields onto
        /// the clone. IsDuplicatedCommand and IsGroupCommand are set to true whatever the template
        /// holds.
        /// </summary>
        public static async Task<TaskCommand> CreateTaskCommandFromTemplate(TaskCommand template)
        {
            var taskCommand = await template.CloneOriginalData();
            taskCommand.CommandId = template.CommandId;
            taskCommand.GroupId = template.GroupId;
            taskCommand.TaskId = template.TaskId;
            taskCommand.Title = template.Title;
            taskCommand.Description = template.Description;
            taskCommand.DuplicatedItemName = template.DuplicatedItemName;
            taskCommand.InputDisabled = template.InputDisabled;
            taskCommand.IsCompleted = template.IsCompleted;
            taskCommand.Subtitle = template.Subtitle;
            taskCommand.NextCommandRelation = template.NextCommandRelation;
            taskCommand.IsDuplicatedCommand = true;
            taskCommand.IsGroupCommand = true;
            taskCommand.DuplicateSetId = template.DuplicateSetId;

            return taskCommand;
        }
    }
}
