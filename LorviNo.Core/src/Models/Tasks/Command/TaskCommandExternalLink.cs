/*
 * Shows a link that opens through WebViewViewModel. Opening the link is what completes the
 * command, and only then does Response return the link.
 */
using System.Windows.Input;
using MvvmCross;
using MvvmCross.Navigation;
using LorviNo.Core.Commands.Base;
using LorviNo.Core.Data.Models;
using LorviNo.Core.Models.Tasks.Command.PresentationModels;
using LorviNo.Core.ViewModels.Extras;
using LorviNo.Models.Commands;

namespace LorviNo.Core.Models.Tasks.Command
{
    [BackendCommand(CommandType.CommandExternalLink)]
    public class TaskCommandExternalLink : TaskCommand<TaskCommandExternalLinkPresentationModel>, IResponseToApi
    {
        public TaskCommandExternalLink()
        {
            OptionType = OptionType.ExternalLink;
        }

        public string LinkTitle => Model.LinkTitle;

        public ICommand LinkClicked => new MvxExceptionGuardedCommand(async () =>
        {
            // Disabled or forbidden input, or an empty link, leaves the command incomplete and
            // navigates nowhere.
            if (InputDisabledOrForbidden || string.IsNullOrEmpty(Model.Link))
                return;

            // Completion is set before navigation starts.
            IsCompleted = true;
            Mvx.IoCProvider.Resolve<IMvxNavigationService>()?.Navigate<WebViewViewModel, string>(Model.Link);
        });

        public string Response()
        {
            return IsCompleted ? Model.Link : string.Empty;
        }
    }
}
