/*
 * Shows the bad-rating animation popup through the help details view model with a 3000 ms
 * duration. It then waits the same 3000 ms and publishes HideBlurMvxMessage.
 */
using System.Threading.Tasks;
using LorviNo.Core.Commands.Base;
using LorviNo.Core.Data.DataStructures;
using LorviNo.Core.Messenging.Messages.Main;
using LorviNo.Core.Services;
using LorviNo.Core.ViewModels.Help;
using LorviNo.Core.ViewModels.Popups;

namespace LorviNo.Core.Commands.Help
{
    public class OpenBadReviewAnimationCommandBuilder : AsyncGuardedCommandBuilder
    {
        private readonly HelpDetailsViewModel _helpDetailsViewModel;

        /// <summary>
        /// Used as both the popup's presentation duration and the delay before the blur is hidden,
        /// so one value keeps the two in step.
        /// </summary>
        public const int DefaultPopupDuration = 3000;

        public OpenBadReviewAnimationCommandBuilder(HelpDetailsViewModel helpDetailsViewModel)
        {
            _helpDetailsViewModel = helpDetailsViewModel;
        }

        protected override async Task ExecuteCommandAction()
        {
            _helpDetailsViewModel.NavigateTo<BadRateAnimationViewModel, DurationPresentationData>(new DurationPresentationData(DefaultPopupDuration));

            // Wait for time and close popup
            await Task.Delay(DefaultPopupDuration);

            // Published only after the full delay; nothing checks the popup's state first.
            ServicesLocation.Messenger.Publish(new HideBlurMvxMessage(this));
        }
    }
}
