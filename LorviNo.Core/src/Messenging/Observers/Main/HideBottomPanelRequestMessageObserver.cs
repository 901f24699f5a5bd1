using LorviNo.Core.Messenging.Messages.Main;
using LorviNo.Core.Messenging.Observers.Base;
using LorviNo.Core.ViewModels.Main;

namespace LorviNo.Core.Messenging.Observers.Main
{
    /// <summary>
    /// Hides the main screen's bottom panel; the message's action runs once the panel is hidden.
    /// </summary>
    public class HideBottomPanelRequestMessageObserver : MvxMessageObserver<HideBottomPanelRequestMessage>
    {
        private readonly MainViewModel _mainViewModel;

        public HideBottomPanelRequestMessageObserver(MainViewModel mainViewModel) : base(false)
        {
            _mainViewModel = mainViewModel;
        }

        protected override void OnMessageArrived(HideBottomPanelRequestMessage messageToHandle)
        {
            _mainViewModel.HideBottomPanel?.Invoke(messageToHandle.Action);
        }
    }
}
