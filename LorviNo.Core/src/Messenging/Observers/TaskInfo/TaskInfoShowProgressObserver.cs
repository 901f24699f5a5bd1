/*
 * Copies ShowProgressMessage.Show into the task info view model's DataLoadingInProgress flag, so
 * any publisher can switch this screen's loading state on or off.
 */
using LorviNo.Core.Messenging.Messages.Tasks;
using LorviNo.Core.Messenging.Observers.Base;
using LorviNo.Core.Models.Tasks;
using LorviNo.Core.ViewModels.Tasks;

namespace LorviNo.Core.Messenging.Observers.TaskInfo
{
    public class TaskInfoShowProgressObserver<TTaskModelLight> : MvxMessageObserver<ShowProgressMessage> where TTaskModelLight : TaskModelLight
    {
        private readonly TaskInfoViewModel<TTaskModelLight> _taskInfoViewModel;

        public TaskInfoShowProgressObserver(TaskInfoViewModel<TTaskModelLight> taskInfoViewModel) : base(false)
        {
            _taskInfoViewModel = taskInfoViewModel;
        }

        protected override void OnMessageArrived(ShowProgressMessage messageToHandle)
        {
            // The last message wins; overlapping show and hide requests from different senders are
            // not counted.
            _taskInfoViewModel.DataLoadingInProgress = messageToHandle.Show;
        }
    }
}
