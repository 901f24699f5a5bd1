/*
 * Hands each NavigateToTaskInfoMessage that arrives through the messenger observer base to the
 * main view model's NavigateToTaskInfoHandler. The view model is held for the observer's whole
 * lifetime.
 */
using LorviNo.Core.Messenging.Messages.Tasks;
using LorviNo.Core.Messenging.Observers.Base;

namespace LorviNo.Core.ViewModels.Main
{
    public class AgentTaskSelectedObserver : MvxMessageObserver<NavigateToTaskInfoMessage>
    {
        private readonly MainViewModel _mainViewModel;

        public AgentTaskSelectedObserver(MainViewModel mainViewModel) : base(false)
        {
            _mainViewModel = mainViewModel;
        }

        protected override void OnMessageArrived(NavigateToTaskInfoMessage messageToHandle)
        {
            _mainViewModel.NavigateToTaskInfoHandler(messageToHandle);
        }
    }
}
