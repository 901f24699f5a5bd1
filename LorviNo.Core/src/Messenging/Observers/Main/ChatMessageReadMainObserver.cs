/*
 * Clears the main view model's new-chat flag when a read message arrives.
 * NewChatMessageMainObserver sets the same flag back to true, so whichever message arrives last
 * decides its value.
 */
using LorviNo.Core.Messenging.Messages.Chat;
using LorviNo.Core.Messenging.Observers.Base;
using LorviNo.Core.ViewModels.Main;

namespace LorviNo.Core.Messenging.Observers.Main
{
	public class ChatMessageReadMainObserver : MvxMessageObserver<ChatMessageReadMvxMessage>
	{
		private readonly MainViewModel _mainViewModel;

		public ChatMessageReadMainObserver(MainViewModel mainViewModel) : base(observeInBackground: false)
		{
			_mainViewModel = mainViewModel;
		}

		protected override void OnMessageArrived(ChatMessageReadMvxMessage messageToHandle)
		{
			_mainViewModel.HasNewChatMessage = false;
		}
	}
}
