using System.Windows.Input;
using MvvmCross.Commands;
using LorviNo.Core.Commands.Base;
using LorviNo.Core.Configuration;
using LorviNo.Core.Resources;
using LorviNo.Core.ViewModels.Base;
using Xamarin.Essentials;

namespace LorviNo.Core.ViewModels.Corona
{
    /// <summary>
    /// Explains the steps of the quarantine app, links to the rules and the privacy policy, and
    /// leads on to logging in with a phone number.
    /// </summary>
    public class CoronaInstructionViewModel : BaseApplicationMvxViewModel<string>
    {
        public string Step2Text => UserInterface.Corona_Step2;

        public string Step3Text => UserInterface.Corona_Step3;

        public string Step5Text => UserInterface.Corona_Step5;

        public string ButtonText => UserInterface.Corona_Next;

        /// <summary>
        /// A failure to open the browser is swallowed, as on the more-options sheet.
        /// </summary>
        public IMvxCommand RulesClickedCommand => new MvxExceptionGuardedCommand(async () =>
        {
            try
            {
                await Browser.OpenAsync(InstanceConfig.Current.RulesDownloadLink);
            }
            catch
            {
                // nothing - show nothing
            }
        });

        public IMvxCommand PrivacyClickedCommand => new MvxExceptionGuardedCommand(async () =>
        {
            try
            {
                await Browser.OpenAsync(InstanceConfig.Current.PrivacyDownloadLink);
            }
            catch
            {
                // nothing - show nothing
            }
        });

        public ICommand NextCommand =>
            new MvxExceptionGuardedCommand(async () => await NavigateTo<CoronaLoginViewModel, string>(string.Empty));
    }
}
