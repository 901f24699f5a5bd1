/*
 * Reacts to a TasksCollectionReloadRequestMessage by asking the MainViewModel to load more items.
 * TaskCommandsFooter publishes this message after a task is finished, so the main list refreshes.
 */
using LorviNo.Core.Messenging.Messages.CommandCenter;
using LorviNo.Core.Messenging.Observers.Base;
using LorviNo.Core.ViewModels.Main;

namespace LorviNo.Core.Messenging.Observers.CommandCenter
{
    public class MainTasksCollectionReloadObserver : MvxMessageObserver<TasksCollectionReloadRequestMessage>
    {
        private readonly MainViewModel _mainViewModel;

        public MainTasksCollectionReloadObserver(MainViewModel mainViewModel) : base(false)
        {
            _mainViewModel = mainViewModel;
        }

        /// <summary>
        /// This is async void, so the publisher does not wait for the load and does not receive its
        /// exceptions. The view model is used without a null check, so it must be supplied.
        /// </summary>
        protected override async void OnMessageArrived(TasksCollectionReloadRequestMessage messageToHandle)
        {
            await _mainViewModel.LoadMoreItems();
        }
    }
}
