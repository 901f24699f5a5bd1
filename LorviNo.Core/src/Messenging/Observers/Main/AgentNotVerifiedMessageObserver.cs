using LorviNo.Core.Data.DataStructures;
using LorviNo.Core.Messenging.Messages.Main;
using LorviNo.Core.Messenging.Messages.Tasks;
using LorviNo.Core.Messenging.Observers.Base;
using LorviNo.Core.Resources;
using LorviNo.Core.ViewModels.Main;

namespace LorviNo.Core.Messenging.Observers.Main
{
    /// <summary>
    /// Tells the agent that the account is not confirmed yet, in an information sidebar.
    /// </summary>
    public class AgentNotVerifiedMessageObserver : MvxMessageObserver<AgentNotVerifiedMesssage>
    {
        private readonly MainViewModel _mainViewModel;

        public AgentNotVerifiedMessageObserver(MainViewModel mainViewModel) : base(false)
        {
            _mainViewModel = mainViewModel;
        }

        protected override void OnMessageArrived(AgentNotVerifiedMesssage messageToHandle)
        {
            // Each message shows the sidebar again; nothing here stops a repeat.
            ShowSidebarMvxMessage.Publish(_mainViewModel, UserInterface.UnconfirmedAccount_Title,
                UserInterface.UnconfirmedAccount_Description, SidebarType.Info);
        }
    }
}
