/*
 * Opens the task-completed animation screen from the main view model each time a
 * ShowTaskCompletedAnimMessage arrives, passing the message's duration data on as the navigation
 * parameter.
 */
using LorviNo.Core.ViewModels.Main;
using LorviNo.Core.ViewModels.Popups;
using LorviNo.Core.Messenging.Observers.Base;
using LorviNo.Core.Messenging.Messages.Main;

namespace LorviNo.Core.Messenging.Observers.Main
{
    public class TaskCompletedAnimRequestedObserver : MvxMessageObserver<ShowTaskCompletedAnimMessage>
    {
        private readonly MainViewModel _mainViewModel;

        public TaskCompletedAnimRequestedObserver(MainViewModel mainViewModel) : base(false)
        {
            _mainViewModel = mainViewModel;
        }

        protected override async void OnMessageArrived(ShowTaskCompletedAnimMessage messageToHandle)
        {
            await _mainViewModel.NavigateTo<TaskCompletedAnimatedViewModel, Data.DataStructures.DurationPresentationData>(messageToHandle.DurationPresentationData);
        }
    }
}
