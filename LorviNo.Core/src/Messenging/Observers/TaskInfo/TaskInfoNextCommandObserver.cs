/*
 * Moves selection to the command that should be worked on next after the given one. An options
 * command may first rebuild the path. Then the first incomplete TaskCommand below the current one
 * is chosen. If there is none, the first command anywhere that is neither completed nor optional
 * is chosen. If still none, the footer is selected.
 */
using System;
using System.Linq;
using LorviNo.Core.Messenging.Messages.Tasks;
using LorviNo.Core.Messenging.Observers.Base;
using LorviNo.Core.Models.Tasks;
using LorviNo.Core.Models.Tasks.Command;
using LorviNo.Core.ViewModels.Tasks;

namespace LorviNo.Core.Messenging.Observers.TaskInfo
{
    public class TaskInfoNextCommandObserver<TTaskModelLight> : MvxMessageObserver<NextCommandMvxMessage> where TTaskModelLight : TaskModelLight
    {
        private readonly TaskInfoViewModel<TTaskModelLight> _taskInfoViewModel;

        public TaskInfoNextCommandObserver(TaskInfoViewModel<TTaskModelLight> taskInfoViewModel) : base(false)
        {
            _taskInfoViewModel = taskInfoViewModel;
        }

        protected override async void OnMessageArrived(NextCommandMvxMessage messageToHandle)
        {
            if (messageToHandle.CurrentTaskCommand is ITaskCommandOptions commandOptions && !commandOptions.ShouldIgnorePath)
            {
              // Awaited before the lookup, so the search below sees the list as it stands after
              // the path update.
              await _taskInfoViewModel.UpdatePath();
            }

            var current = _taskInfoViewModel.CommandsCollection.FirstOrDefault(command =>
                command is TaskCommand taskCommand && taskCommand.CommandId ==
                messageToHandle.CurrentTaskCommand.CommandId);

            // If the current command is not found, current is null, IndexOf gives -1, and every
            // command counts as lying after it.
            var currentIndex = _taskInfoViewModel.CommandsCollection.IndexOf(current);

            // This pass skips only completed commands, so an optional unfinished command below is
            // still chosen: with A done, B current and optional C unfinished, C is selected.
            var nextCommand =
                _taskInfoViewModel.CommandsCollection.OfType<TaskCommand>().FirstOrDefault(x =>
                    !x.IsCompleted &&
                    _taskInfoViewModel.CommandsCollection.IndexOf(x) >
                    currentIndex);

            if (nextCommand == null)
            {
                nextCommand = _taskInfoViewModel.CommandsCollection
                    .OfType<TaskCommand>().FirstOrDefault(x => !x.IsCompletedOrNotRequired);
            }

            if (nextCommand == null)
            {
                if (_taskInfoViewModel.CommandsCollection == null ||
                    _taskInfoViewModel.CommandsCollection.Count == 0) return;
                if (_taskInfoViewModel.Footer == null) return;
                _taskInfoViewModel.SelectItem(_taskInfoViewModel.Footer, false, false);
            }
            else
            {
                _taskInfoViewModel.SelectItem(nextCommand, false, true);
            }
        }
    }
}
