using System;
using LorviNo.Core.Messenging.Messages.Main;
using LorviNo.Core.Messenging.Observers.Base;
using LorviNo.Core.ViewModels.Main;

namespace LorviNo.Core.Messenging.Observers.Main
{
    /// <summary>
    /// Passes a blur removal request on to the main screen through its HideBlurRequested handler.
    /// </summary>
    public class HideBlurRequestedObserver : MvxMessageObserver<HideBlurMvxMessage>
    {
        private readonly MainViewModel _mainViewModel;

        public HideBlurRequestedObserver(MainViewModel mainViewModel) : base(false)
        {
            _mainViewModel = mainViewModel;
        }

        protected override void OnMessageArrived(HideBlurMvxMessage messageToHandle)
        {
            _mainViewModel.HideBlurRequested?.Invoke(_mainViewModel, EventArgs.Empty);
        }
    }
}
