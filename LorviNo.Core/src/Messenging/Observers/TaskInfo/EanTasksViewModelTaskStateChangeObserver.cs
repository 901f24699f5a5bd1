/*
 * Closes an EanTasksViewModel when a ChangeTaskStateMvxMessage reports the Closed state. Every
 * other state is ignored, including the Finished state that TaskCommandsFooter publishes.
 */
using LorviNo.Core.Messenging.Messages.Main;
using LorviNo.Core.Messenging.Observers.Base;
using LorviNo.Core.ViewModels.Achivements;

namespace LorviNo.Core.Messenging.Observers.TaskInfo
{
    public class EanTasksViewModelTaskStateChangeObserver : MvxMessageObserver<ChangeTaskStateMvxMessage>
    {
        private readonly EanTasksViewModel _eanTasksViewModel;

        public EanTasksViewModelTaskStateChangeObserver(EanTasksViewModel eanTasksViewModel) : base(false)
        {
            _eanTasksViewModel = eanTasksViewModel;
        }

        protected override void OnMessageArrived(ChangeTaskStateMvxMessage messageToHandle)
        {
            // The message's task id is not compared, so a Closed state for any task closes this
            // view model.
            if (messageToHandle.TaskState == Core.Data.Models.TaskState.Closed)
                _eanTasksViewModel.Close();
        }
    }
}
