/*
 * Toggles between the map and the agent worker list. Every switch message first publishes a
 * map-state change; the list then closes itself when it is the sender, or opens when another
 * navigating object sends the message.
 */
using System;
using LorviNo.Core.Data.DataStructures;
using LorviNo.Core.Helpers.Settings;
using LorviNo.Core.Messenging.Messages;
using LorviNo.Core.Messenging.Messages.Main;
using LorviNo.Core.Messenging.Observers.Base;
using LorviNo.Core.Services;
using LorviNo.Core.ViewModels.Base;
using LorviNo.Core.ViewModels.Main;
using LorviNo.Core.ViewModels.Sidebar;
using LorviNo.Core.ViewModels.Tasks;

namespace LorviNo.Core.Messenging.Observers.Main
{
	public class SwitchViewObserver: MvxMessageObserver<SwitchViewMessage>
	{
		private MainViewModel _mainViewModel;

		public SwitchViewObserver(MainViewModel mainViewModel) : base(observeInBackground: false)
		{
			_mainViewModel = mainViewModel;
		}

		protected override async void OnMessageArrived(SwitchViewMessage messageToHandle)
		{
			// This publish happens for every sender, including senders that match neither branch
			// below.
			ServicesLocation.Messenger.Publish(new ChangeMapStateMessage(this));
			if (messageToHandle.Sender is AgentWorkerListViewModel agentWorkerListViewModel)
			{
				agentWorkerListViewModel.CloseCommand.Execute();
				// After closing the list, map visibility is restored from the stored setting
				// rather than forced on.
				_mainViewModel.SetMapVisibility(LorviNoSettings.IsMapVisible);
			}
			else if (messageToHandle.Sender is INavigatingObject navigatingObject)
			{
				// From any other navigating sender the list is opened, and the bottom panel is
				// shown at full height only when that sender is the main view model.
				await navigatingObject.NavigateTo<AgentWorkerListViewModel, string>(string.Empty);
				((navigatingObject as MainViewModel))?.ShowBottomPanel?.Invoke(wrapContent: false, null);
			}
		}
	}
}
