/*
 * Base menu view model. It keeps a map from each menu type to a prebuilt item, an observable list
 * that subclasses fill from that map, and the user's avatar URL and info. Each resume reloads user
 * info from the settings service. Commands are built by builder classes that receive this view
 * model. Closing first publishes a message asking for the bottom panel to hide, then pauses before
 * running the base close.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using MvvmCross.Commands;
using MvvmCross.ViewModels;
using LorviNo.Core.Commands.Menu;
using LorviNo.Core.Commands.Profile;
using LorviNo.Core.Messenging.Messages.Main;
using LorviNo.Core.Models.Menu;
using LorviNo.Core.Resources;
using LorviNo.Core.Services;
using LorviNo.Core.Services.Settings;
using LorviNo.Core.ViewModels.Base;
using LorviNo.Networking.ApiInterfaces;

namespace LorviNo.Core.ViewModels.Menu
{
	public abstract class MenuViewModel : BaseApplicationMvxViewModel<string>, IMenuNavigatingObject
	{
		/// <summary>
		/// Built per instance as an instance field. History and FuelHistory share an icon, as do
		/// Profile and MultiAccount.
		/// </summary>
		protected Dictionary<MenuType, MenuItem> _menuItemContents = new Dictionary<MenuType, MenuItem>
		{
			{ MenuType.Profile, new MenuItem(UserInterface.Menu_Profile, "res:icon_profile_black.png", MenuType.Profile) },
			{ MenuType.Learning, new MenuItem(UserInterface.Menu_Trainings, "res:learn_black.png", MenuType.Learning) },
			{ MenuType.Help, new MenuItem(UserInterface.Menu_GetHelp , "res:help_black.png", MenuType.Help) },		
			{ MenuType.Notifications, new MenuItem(UserInterface.Menu_Notifications, "res:icon_notify_black.png", MenuType.Notifications) },
	        { MenuType.FuelHistory, new MenuItem(UserInterface.Menu_FuelsHistory, "res:history.png", MenuType.FuelHistory) },
            { MenuType.History, new MenuItem(UserInterface.Menu_History,"res:history.png", MenuType.History) },
			{ MenuType.Wallet, new MenuItem(UserInterface.Menu_Wallet,"res:wallet_black.png", MenuType.Wallet) },			
			{ MenuType.Settings, new MenuItem(UserInterface.Menu_Settings, "res:settings_black.png", MenuType.Settings) },	
			{ MenuType.Rules, new MenuItem(UserInterface.Menu_Rules, "res:icon_rules.png", MenuType.Rules) },
	        { MenuType.MultiAccount, new MenuItem(UserInterface.Menu_MultiAccount, "res:icon_profile_black.png", MenuType.MultiAccount) }
		};

		public MenuViewModel(ISettingsService settingsService)
		{
			SettingsService = settingsService;
			MenuItems = new MvxObservableCollection<MenuItem>();
		}

		public ISettingsService SettingsService { get; }
		
		public MvxObservableCollection<MenuItem> MenuItems { get; }

		/// <summary>
		/// Each read of the property builds a new command object through the builder.
		/// </summary>
		public IMvxCommand MenuItemSelectedCommand
			=> new MenuItemSelectedCommandBuilder(this).BuildCommand();

		private string _avatarUrl;
		public string AvatarUrl {
			get { return _avatarUrl; }
        	set { SetProperty(ref _avatarUrl, value); }
        }
        
        private bool _avatarVisible = true;
        public bool AvatarVisible {
            get { return _avatarVisible; }
            set { SetProperty(ref _avatarVisible, value); }
        }

		public IMvxCommand OpenProfileSettingsCommand => new OpenProfileSettingsCommandBuilder(this).BuildCommand();

		public override MvxCommand CloseCommand
			=> new MvxCommand(async () =>
		                      {
		                          // Publishes the hide request first so the panel can go away
		                          // during the 250 ms wait before the base close runs.
		                          ServicesLocation.Messenger.Publish(new HideBottomPanelRequestMessage(this));
		                          await Task.Delay(250);
		                          base.CloseCommand.Execute();
		                      });

	    /// <summary>
	    /// Because the method is async void, the caller cannot observe an exception from
	    /// LoadUserInfo.
	    /// </summary>
	    public override async void Resumed()
	    {
		    base.Resumed();

		    await LoadUserInfo();
	    }
	    
	    protected virtual async Task LoadUserInfo()
	    {
	        var userInfoResponse = await SettingsService.GetUserInfo();
	        // On failure UserInfo and AvatarUrl keep their previous values; a first failed load
	        // leaves UserInfo null.
	        if (userInfoResponse.IsSuccess)
	        {
	            UserInfo = userInfoResponse.Results;
	            AvatarUrl = userInfoResponse.Results.ProfileUrl;
	        }
	    }

	    /// <summary>
	    /// Stays null until a load succeeds; AgentMenuViewModel retries its load on exactly this
	    /// null check.
	    /// </summary>
	    public UserInfo UserInfo { get; protected set; }

	}
}
