/*
 * Opens chat from the main screen or the worker list. A MainViewModel or AgentWorkerListViewModel
 * with its unread flag set has the flag cleared and goes straight to ChatViewModel. Otherwise the
 * very first use shows ChatEmptyViewModel and sets IsChatStartInitialized, and later uses open
 * ChatViewModel. The bottom panel is hidden in every case.
 */
using System.Threading.Tasks;
using LorviNo.Core.Commands.Base;
using LorviNo.Core.Helpers.Settings;
using LorviNo.Core.ViewModels.Base;
using LorviNo.Core.ViewModels.Chat;
using LorviNo.Core.ViewModels.Main;
using LorviNo.Core.ViewModels.Tasks;

namespace LorviNo.Core.Commands.Main
{
	public class ChatCommandBuilder : AsyncGuardedCommandBuilder
	{
		private readonly INavigatingObject _navigatingObject;

		public ChatCommandBuilder(INavigatingObject navigatingObject)
		{
			_navigatingObject = navigatingObject;
		}

		protected override async Task ExecuteCommandAction()
		{
			if (_navigatingObject is MainViewModel mainViewModel && mainViewModel.HasNewChatMessage)
			{
				mainViewModel.HasNewChatMessage = false;
				await mainViewModel.NavigateTo<ChatViewModel, ChatId>(new ChatId());
			}
			else if (_navigatingObject is AgentWorkerListViewModel agentWorkerListViewModel && agentWorkerListViewModel.HasNewChatMessage)
			{
				agentWorkerListViewModel.HasNewChatMessage = false;
				await agentWorkerListViewModel.NavigateTo<ChatViewModel, ChatId>(new ChatId());
			}
			else
			{
				if (LorviNoSettings.IsChatStartInitialized)
				{
					await _navigatingObject.NavigateTo<ChatViewModel, ChatId>(new ChatId());
				}
				else
				{
					// Set before navigating, so the empty chat screen appears only once.
					LorviNoSettings.IsChatStartInitialized = true;
					await _navigatingObject.NavigateTo<ChatEmptyViewModel, string>(string.Empty);
				}
			}
			// When ShowBottomPanel is null the call is skipped.
			_navigatingObject.ShowBottomPanel?.Invoke(false, null);
		}
	}
}
