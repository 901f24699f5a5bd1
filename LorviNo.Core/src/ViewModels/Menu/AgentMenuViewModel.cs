/*
 * Builds the agent's side menu from the configured list of positions and appends a version info
 * item last. It then keeps reloading user info until a user is obtained.
 */
using System.Threading.Tasks;
using LorviNo.Core.Configuration;
using LorviNo.Core.Models.Menu;
using LorviNo.Core.Services.Settings;
using LorviNo.Core.ViewModels.Base;

namespace LorviNo.Core.ViewModels.Menu
{
	public class AgentMenuViewModel : MenuViewModel
	{
		public AgentMenuViewModel(ISettingsService settingsService)
			: base(settingsService)
		{
	        foreach (var item in InstanceConfig.Current.AgentMenuPositions)
	        {
		        // Throws KeyNotFoundException if a configured position has no entry in the
		        // inherited item map.
		        var menuItem = _menuItemContents[item];
		        MenuItems.Add(menuItem);
	        }
	        MenuItems.Add(new InfoMenuItem(AppVersionString));
        }

	    protected override async Task LoadUserInfo()
	    {
	        await base.LoadUserInfo();
	        if (UserInfo == null)
	        {
	            // There is no attempt limit: each pass waits 500 ms and reruns the base request
	            // until UserInfo is non-null.
	            await Task.Delay(500);
	            await LoadUserInfo();
	        }
	    }
	}
}
