/*
 * Sets the main view model's new-chat flag whenever a chat message arrives.
 * ChatMessageReadMainObserver clears the same flag, so the two observers together track unread
 * state.
 */
using LorviNo.Core.Messenging.Messages.Chat;
using LorviNo.Core.Messenging.Observers.Base;
using LorviNo.Core.ViewModels.Main;

namespace LorviNo.Core.Messenging.Observers.Main
{
	public class NewChatMessageMainObserver: MvxMessageObserver<NewChatMessage>
	{
		private readonly MainViewModel _mainViewModel;

		public override bool ObserveInBackground => true;

		public NewChatMessageMainObserver(MainViewModel mainViewModel) : base(observeInBackground: false)
		{
			_mainViewModel = mainViewModel;
		}

		protected override void OnMessageArrived(NewChatMessage messageToHandle)
		{
			_mainViewModel.HasNewChatMessage = true;
		}
	}
}
