/*
 * Maps a selected menu entry to its destination. Most MenuType values navigate the menu navigating
 * object to a view model with an empty string parameter. Rules instead opens the configured rules
 * download link through IUtilitiesService, and any other type throws ArgumentOutOfRangeException.
 * After a handled selection the bottom panel is requested visible with WrapContent off.
 */
using System;
using System.Threading.Tasks;
using MvvmCross;
using LorviNo.Core.Commands.Base;
using LorviNo.Core.Configuration;
using LorviNo.Core.Messenging.Messages.Main;
using LorviNo.Core.Models.Menu;
using LorviNo.Core.Services;
using LorviNo.Core.ViewModels.Base;
using LorviNo.Core.ViewModels.Help;
using LorviNo.Core.ViewModels.Menu;
using LorviNo.Core.ViewModels.Settings;
using LorviNo.Core.ViewModels.Tasks;
using LorviNo.Core.ViewModels.Trainings;


namespace LorviNo.Core.Commands.Menu
{
	public class MenuItemSelectedCommandBuilder : AsyncGuardedCommandBuilder<MenuItem>
	{
		private readonly IMenuNavigatingObject _menuNavigatingObject;

		public MenuItemSelectedCommandBuilder(IMenuNavigatingObject menuNavigatingObject)
		{
			_menuNavigatingObject = menuNavigatingObject;
		}

		protected override Task ExecuteCommandAction(MenuItem item)
		{
			// item is dereferenced directly, so a null MenuItem throws before any navigation.
			switch (item.Type)
			{
				case MenuType.Learning:
					_menuNavigatingObject.NavigateTo<TrainingsViewModel, string>(string.Empty);
					break;
				case MenuType.Help:
					_menuNavigatingObject.NavigateTo<HelpMenuViewModel, string>(string.Empty);
					break;
				case MenuType.Settings:
					_menuNavigatingObject.NavigateTo<SettingsViewModel, string>(string.Empty);
					break;
				case MenuType.Profile:
					_menuNavigatingObject.NavigateTo<UserProfileViewModel, string>(string.Empty);
					break;
				case MenuType.Notifications:
					_menuNavigatingObject.NavigateTo<NotificationsSettingsViewModel, string>(string.Empty);
					break;
				case MenuType.FuelHistory:
					_menuNavigatingObject.NavigateTo<FuelPricesHistoryViewModel, string>(string.Empty);
					break;
				case MenuType.History:
					_menuNavigatingObject.NavigateTo<AgentWorkerTaskHistoryViewModel, string>(string.Empty);
					break;
				case MenuType.Rules:
					// The link is opened outside the app's navigation, but the bottom panel
					// message below is still published.
					Mvx.IoCProvider.Resolve<IUtilitiesService>().OpenUrl(InstanceConfig.Current.RulesDownloadLink);
					break;
				case MenuType.MultiAccount:
					_menuNavigatingObject.NavigateTo<MultiAccountViewModel, string>(string.Empty);
						break;
				default:
					// Thrown before the message is published, so an unknown type leaves the panel
					// state unchanged.
					throw new ArgumentOutOfRangeException();
			}

			// Published after every handled case, including Rules.
			ServicesLocation.Messenger.Publish(new BottomPanelStateChangeRequestMessage(this, BottomPanelState.Visible) { WrapContent = false });

			return Task.FromResult(true);
		}
	}
}
