/*
 * Closes the sidebar when the tapped message was sent by a SidebarViewModel. Messages from any
 * other sender are ignored, and the stored main view model is not used by the handler.
 */
using LorviNo.Core.Messenging.Messages.Main;
using LorviNo.Core.Messenging.Observers.Base;
using LorviNo.Core.ViewModels.Main;
using LorviNo.Core.ViewModels.Sidebar;

namespace LorviNo.Core.Messenging.Observers.Main
{
    public class SideBarTappedObserver : MvxMessageObserver<SideBarTappedMessage>
    {
        private readonly MainViewModel _mainViewModel;

        public SideBarTappedObserver(MainViewModel mainViewModel) : base(observeInBackground: false)
        {
            _mainViewModel = mainViewModel;
        }

        protected override async void OnMessageArrived(SideBarTappedMessage messageToHandle)
        {
            if (messageToHandle.Sender is SidebarViewModel sidebarViewModel)
            {
                sidebarViewModel.Close();
            }
        }
    }
}
