using LorviNo.Core.Messenging.Messages.Main;
using LorviNo.Core.Messenging.Observers.Base;
using LorviNo.Core.ViewModels.Main;

namespace LorviNo.Core.Messenging.Observers.Main
{
    /// <summary>
    /// Shows the main screen's bottom panel, wrapped or full height as the message says; the
    /// message's action runs once the panel is shown.
    /// </summary>
    public class ShowBottomPanelRequestMessageObserver : MvxMessageObserver<ShowBottomPanelRequestMessage>
    {
        private readonly MainViewModel _mainViewModel;

        public ShowBottomPanelRequestMessageObserver(MainViewModel mainViewModel) : base(false)
        {
            _mainViewModel = mainViewModel;
        }

        protected override void OnMessageArrived(ShowBottomPanelRequestMessage messageToHandle)
        {
            _mainViewModel.ShowBottomPanel?.Invoke(messageToHandle.Wrap, messageToHandle.Action);
        }
    }
}
