/*
 * Opens the user profile screen from whatever navigating object the command was built with,
 * choosing any follow-up work by that object's runtime type. From the main view model, the bottom
 * panel is then hidden. From any type other than the two checked, a message asks for the bottom
 * panel to become visible without wrapped content.
 */
using LorviNo.Core.Commands.Base;
using LorviNo.Core.Messenging.Messages.Main;
using LorviNo.Core.Services;
using LorviNo.Core.ViewModels.Base;
using System.Threading.Tasks;
using LorviNo.Core.ViewModels.Settings;
using LorviNo.Core.ViewModels.Main;

namespace LorviNo.Core.Commands.Profile
{
    public class OpenProfileSettingsCommandBuilder : AsyncGuardedCommandBuilder
    {
        private readonly INavigatingObject _navigatingObject;

        public OpenProfileSettingsCommandBuilder(INavigatingObject navigatingObject)
            : base()
        {
            _navigatingObject = navigatingObject;
        }

        protected override async Task ExecuteCommandAction()
        {
            // Type patterns are tried top to bottom and the first match wins; a settings view
            // model gets navigation only, with no bottom panel change.
            switch (_navigatingObject)
            {
                case SettingsViewModel settingsViewModel:
                    await settingsViewModel.NavigateTo<UserProfileViewModel, string>(string.Empty);
                    break;
                case MainViewModel mainViewModel:
                    await mainViewModel.NavigateTo<UserProfileViewModel, string>(string.Empty);
                    mainViewModel.ShowBottomPanel?.Invoke(false, null);
                    break;
                default:
                    await _navigatingObject.NavigateTo<UserProfileViewModel, string>(string.Empty);
                    ServicesLocation.Messenger.Publish(new BottomPanelStateChangeRequestMessage(this, BottomPanelState.Visible) { WrapContent = false });
                    break;
            }
        }
    }
}
