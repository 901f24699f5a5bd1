using LorviNo.Core.Messenging.Messages.Main;
using LorviNo.Core.Messenging.Observers.Base;
using LorviNo.Core.ViewModels.Main;

namespace LorviNo.Core.Messenging.Observers.Main
{
    /// <summary>
    /// Shows or collapses the main screen's bottom panel as the message asks.
    /// </summary>
    public class BottomPanelStateChangeRequestedObserver : MvxMessageObserver<BottomPanelStateChangeRequestMessage>
    {
        private readonly MainViewModel _mainViewModel;

        public BottomPanelStateChangeRequestedObserver(MainViewModel mainViewModel) : base(false)
        {
            _mainViewModel = mainViewModel;
        }

        protected override void OnMessageArrived(BottomPanelStateChangeRequestMessage messageToHandle)
        {
            // Every state except Visible hides the panel.
            if (messageToHandle.State == BottomPanelState.Visible)
            {
                // With no action attached to the view model, the request is dropped.
                _mainViewModel.ShowBottomPanel?.Invoke(messageToHandle.WrapContent);
            }
            else
            {
                _mainViewModel.HideBottomPanel?.Invoke();
            }
        }
    }
}
