/*
 * Makes the subtasks of a TaskCommandGroup behave like an accordion: selecting a subtask toggles
 * its expanded state and collapses any other subtask that is expanded. A newly expanded subtask
 * triggers an input check request on the messenger. Each collapse triggers a task-info completion
 * check request.
 */
using LorviNo.Core.Commands.Base;
using LorviNo.Core.Messenging.Messages.Main;
using LorviNo.Core.Messenging.Messages.Tasks;
using LorviNo.Core.Models.Tasks.Command;
using LorviNo.Core.Services;
using System.Threading.Tasks;

namespace LorviNo.Core.Commands.Tasks
{
    public class GroupItemSelectedCommandBuilder : AsyncGuardedCommandBuilder<TaskCommand>
    {
        private readonly TaskCommandGroup _taskCommandGroup;

        public GroupItemSelectedCommandBuilder(TaskCommandGroup taskCommandGroup)
        {
            _taskCommandGroup = taskCommandGroup;
        }

        protected override async Task ExecuteCommandAction(TaskCommand item)
        {
            // A null item fails the type test, so the method does nothing.
            if (!(item is TaskCommand subtaskSelected)) { return; }

            for (int i = 0; i < _taskCommandGroup.SubtasksCollection.Count; i++)
            {
                var subtask = _taskCommandGroup.SubtasksCollection[i];

                if (subtask == subtaskSelected)
                {
                    subtask.IsExpanded = !subtask.IsExpanded;
                    // The modified item is assigned back to its slot, so a collection that raises
                    // notifications on index assignment reports the change.
                    _taskCommandGroup.SubtasksCollection[i] = subtask;

                    if (subtask.IsExpanded)
                    {
                        ServicesLocation.Messenger.Publish(new InputCheckRequestMessage(this, subtask));
                    }
                    else
                    {
                        ServicesLocation.Messenger.Publish(new RequestTaskInfoCompleteCheckMvxMessage(this));
                    }
                }
                else
                {
                    // Only subtasks that were expanded are touched, so one completion check is
                    // published for each subtask actually collapsed.
                    if (subtask.IsExpanded)
                    {
                        subtask.IsExpanded = false;
                        _taskCommandGroup.SubtasksCollection[i] = subtask;

                        ServicesLocation.Messenger.Publish(new RequestTaskInfoCompleteCheckMvxMessage(this));
                    }
                }
            }
        }
    }
}
