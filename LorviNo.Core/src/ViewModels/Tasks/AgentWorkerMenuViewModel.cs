/*
 * Builds the agent's side menu from the configured list of positions and closes it in one of two
 * ways, depending on the saved view mode. The constructor looks up each configured MenuType in
 * _menuItemContents, adds the match in configuration order, and then adds a version info item
 * last. On close, map mode uses the base close; list mode navigates to the task list with an empty
 * string parameter.
 */
using Autofac;
using MvvmCross.Commands;
using LorviNo.Core.Commands.Main;
using LorviNo.Core.Configuration;
using LorviNo.Core.Helpers.Settings;
using LorviNo.Core.Models.Menu;
using LorviNo.Core.Resources;
using LorviNo.Core.Services.Settings;
using LorviNo.Core.ViewModels.Menu;

namespace LorviNo.Core.ViewModels.Tasks
{
    public class AgentWorkerMenuViewModel : MenuViewModel
    {
        /// <summary>
        /// Its setters are private, so the name, icon and type are fixed once it is constructed.
        /// </summary>
        public class MenuItemContent
        {
            public string Name { get; private set; }
            public string Icon { get; private set; }
            public MenuType Type { get; private set; }

            public MenuItemContent(string name, string icon, MenuType type)
            {
                Name = name;
                Icon = icon;
                Type = type;
            }
        }

        public AgentWorkerMenuViewModel(ISettingsService settingsService) : base(settingsService)
        {
            foreach (var menuType in InstanceConfig.Current.AgentWorkerMenuPositions)
            {
                var data = _menuItemContents[menuType];
                MenuItems.Add(data);
            }

            MenuItems.Add(new InfoMenuItem(AppVersionString));
        }

        public override MvxCommand CloseCommand => new MvxCommand(() =>
        {
            if (LorviNoSettings.IsMapVisible)
            {
                base.CloseCommand.Execute();
                return;
            }

            NavigateTo<AgentWorkerListViewModel, string>(string.Empty);
        });
    }
}
