/*
 * Forwards each ClearTasksMvxMessage to the MainViewModel given to the constructor, which then
 * clears its tasks.
 */
using LorviNo.Core.Messenging.Messages.Main;
using LorviNo.Core.Messenging.Observers.Base;
using LorviNo.Core.ViewModels.Main;

namespace LorviNo.Core.Messenging.Observers.CommandCenter
{
    public class MainTasksCollectionClearObserver : MvxMessageObserver<ClearTasksMvxMessage>
    {
        private readonly MainViewModel _mainViewModel;
        public MainTasksCollectionClearObserver(MainViewModel mainViewModel) : base(false)
        {
            _mainViewModel = mainViewModel;
        }

        protected override void OnMessageArrived(ClearTasksMvxMessage messageToHandle)
        {
            // The null-conditional call means a message that arrives when no view model was
            // supplied does nothing.
            _mainViewModel?.ClearTasks();
        }
    }
}
