/*
 * Refreshes a single command in the task info list by looking it up by CommandId and writing the
 * same instance back into its own slot of CommandsCollection. A collection that raises change
 * notifications on indexed assignment then reports that item as replaced.
 */
using MvvmCross.Binding.Extensions;
using System;
using System.Linq;
using LorviNo.Core.Messenging.Messages.Main;
using LorviNo.Core.Messenging.Observers.Base;
using LorviNo.Core.Models.Tasks;
using LorviNo.Core.Models.Tasks.Command;
using LorviNo.Core.ViewModels.Tasks;

namespace LorviNo.Core.Messenging.Observers.TaskInfo
{
    public class TaskInfoReloadCommandObserver<TTaskModelLight> : MvxMessageObserver<ReloadCommandMvxMessage> where TTaskModelLight : TaskModelLight
    {
        private readonly TaskInfoViewModel<TTaskModelLight> _taskInfoViewModel;

        public TaskInfoReloadCommandObserver(TaskInfoViewModel<TTaskModelLight> taskInfoViewModel) : base(false)
        {
            _taskInfoViewModel = taskInfoViewModel;
        }

        protected override void OnMessageArrived(ReloadCommandMvxMessage messageToHandle)
        {
            // Any exception is caught and dropped, so a failed reload leaves the list unchanged
            // and is not reported.
            try
            {

                var taskCommand =
                _taskInfoViewModel.CommandsCollection.OfType<TaskCommand>().FirstOrDefault(c =>
                    c.CommandId == messageToHandle.CommandId);
                if (taskCommand == null)
                {
                    return;
                }

                var indexOf = _taskInfoViewModel.CommandsCollection.GetPosition(taskCommand);
                // Covers the case where a command found by id is not located by position.
                if (indexOf == -1)
                {
                    return;
                }

                _taskInfoViewModel.CommandsCollection[indexOf] = taskCommand;
            }
            catch (Exception x)
            {

            }
        }
    }
}
