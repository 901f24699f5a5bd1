/*
 * Decides whether a command's input should be enabled and applies the result through
 * ShouldDisableInputForCommand. When a task requires ordered work, a command is enabled only if
 * the task is ACTIVE and the item directly above it is a section title or a completed, uploaded or
 * optional command. For other tasks, input is enabled for any command while the task is ACTIVE or
 * LIMITED_REPORTING.
 */
using LorviNo.Core.Data.Models;
using LorviNo.Core.Messenging.Messages.Main;
using LorviNo.Core.Messenging.Observers.Base;
using LorviNo.Core.Models.Tasks;
using LorviNo.Core.Models.Tasks.Command;
using LorviNo.Core.ViewModels.Tasks;
using MvvmCross;
using MvvmCross.Binding.Extensions;

namespace LorviNo.Core.Messenging.Observers.TaskInfo
{
    public class TaskInfoInputCheckRequestObserver<TTaskModelLight> : MvxMessageObserver<InputCheckRequestMessage> where TTaskModelLight : TaskModelLight
    {
        private readonly TaskInfoViewModel<TTaskModelLight> _taskInfoViewModel;

        public TaskInfoInputCheckRequestObserver(TaskInfoViewModel<TTaskModelLight> taskInfoViewModel) : base(false)
        {
            _taskInfoViewModel = taskInfoViewModel;
        }

        protected override void OnMessageArrived(InputCheckRequestMessage messageToHandle)
        {
            // A message without a command is ignored and leaves the current input state untouched.
            if (messageToHandle.TaskCommand == null) return;

            if (_taskInfoViewModel.CurrentTask.IsOrderRequired)
            {
                EnableInputWhenPreviousCommandIsCompleted(messageToHandle.TaskCommand);
            }
            else
            {
                EnableInputWhenTaskIsActive(messageToHandle.TaskCommand);
            }
        }

        private void EnableInputWhenTaskIsActive(TaskCommand taskCommand)
        {
            var enabled = _taskInfoViewModel.CurrentTask.TaskState == TaskState.ACTIVE
                          || _taskInfoViewModel.CurrentTask.TaskState == TaskState.LIMITED_REPORTING;
            _taskInfoViewModel.ShouldDisableInputForCommand(taskCommand, !enabled);
        }


        /// <summary>
        /// Unlike the unordered case, LIMITED_REPORTING disables input here.
        /// </summary>
        private void EnableInputWhenPreviousCommandIsCompleted(TaskCommand command)
        {
            if (_taskInfoViewModel.CurrentTask.TaskState != TaskState.ACTIVE)
            {
                _taskInfoViewModel.ShouldDisableInputForCommand(command, true);
                return;
            }
            
            var commandIndex = _taskInfoViewModel.CommandsCollection.GetPosition(command);
            // A command that is not in the collection keeps whatever input state it had.
            if (commandIndex < 0)
            {
                return;
            }

            // Example: a required, incomplete, not uploaded command above disables this one. If
            // the command above is not required, this one is enabled even though the one above is
            // unfinished. Any other kind of item above also disables it.
            if (_taskInfoViewModel.CommandsCollection[commandIndex - 1] 
                is TaskCommandsTitle || 
                _taskInfoViewModel.CommandsCollection[commandIndex - 1] 
                is TaskCommand taskCommand && (taskCommand.IsCompleted || taskCommand.IsUploaded || !taskCommand.IsRequired))
            {
              _taskInfoViewModel.ShouldDisableInputForCommand(command, false);
            }
            else
            {
                _taskInfoViewModel.ShouldDisableInputForCommand(command, true); 
            }

        }
    }
}
