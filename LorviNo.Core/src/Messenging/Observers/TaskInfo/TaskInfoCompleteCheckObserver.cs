/*
 * Asks the shared task info view model to re-evaluate whether the task can be finished whenever a
 * completion-check request arrives. The one exception is a request sent by a command that belongs
 * to a group or is a summary command.
 */
using LorviNo.Core.Messenging.Messages.Tasks;
using LorviNo.Core.Messenging.Observers.Base;
using LorviNo.Core.Models.Tasks;
using LorviNo.Core.Models.Tasks.Command;
using LorviNo.Core.ViewModels.Tasks;

namespace LorviNo.Core.Messenging.Observers.TaskInfo
{
    public class TaskInfoCompleteCheckObserver<TTaskModelLight> : MvxMessageObserver<RequestTaskInfoCompleteCheckMvxMessage> where TTaskModelLight : TaskModelLight
    {
        private readonly TaskInfoViewModel<TTaskModelLight> _taskInfoViewModel;

        public TaskInfoCompleteCheckObserver(TaskInfoViewModel<TTaskModelLight> taskInfoViewModel) : base(false)
        {
            _taskInfoViewModel = taskInfoViewModel;
        }

        protected override void OnMessageArrived(RequestTaskInfoCompleteCheckMvxMessage messageToHandle)
        {
            if (messageToHandle.Sender is TaskCommand taskCommand)
            {
                // Senders that are not a TaskCommand at all always trigger the refresh.
                if (taskCommand.IsGroupCommand || taskCommand.IsSummaryCommand) return;
            }
            _taskInfoViewModel.NotifyCanFinishChanged();
        }
    }
}
