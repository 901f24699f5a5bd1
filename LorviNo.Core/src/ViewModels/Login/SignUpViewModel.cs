/*
 * Lets the user choose SMS or e-mail sign-up. Either choice opens the matching screen with an
 * empty string parameter only when RulesAccepted is true, and otherwise publishes a notification
 * with the no-rules error. SmsEnabled reads the configuration each time it is accessed. Closing
 * the screen publishes a message asking the animations to resume before the base close runs.
 * SimpleSignUpViewModel inherits all of this unchanged.
 */
using System.Threading.Tasks;
using System.Windows.Input;
using Acr.UserDialogs;
using MvvmCross.Commands;
using MvvmCross.Navigation;
using LorviNo.Core.Commands;
using LorviNo.Core.Commands.Authentication;
using LorviNo.Core.Configuration;
using LorviNo.Core.Data.DataStructures;
using LorviNo.Core.Messenging.Messages.Main;
using LorviNo.Core.Messenging.Messages.Start;
using LorviNo.Core.Models.Authentication;
using LorviNo.Core.Resources;
using LorviNo.Core.Services;
using LorviNo.Core.Services.Authentication;
using LorviNo.Core.ViewModels.Base;
using LorviNo.Core.ViewModels.Help;

namespace LorviNo.Core.ViewModels.Login
{
    public class SimpleSignUpViewModel : SignUpViewModel
    {
        /// <summary>
        /// Forwards all three arguments to the base constructor and adds no behaviour of its own.
        /// </summary>
        public SimpleSignUpViewModel(IUserDialogs userDialogs, IAuthenticationService authenticationService, IUtilitiesService utilitiesService) : base(userDialogs, authenticationService, utilitiesService)
        {
        }
    }

    /// <summary>
    /// Sign-up method picker: both SMS and e-mail routes require the rules to be accepted first.
    /// </summary>
    public class SignUpViewModel : BaseApplicationMvxViewModel<string>, ISignViewModel
    {
        #region Fields
        private readonly IAuthenticationService _authenticationService;
        private readonly IUtilitiesService _utilitiesService;
        private bool _isLoadingInProgress;
        private bool _rulesAccepted;
        #endregion

        /// <summary>
        /// Read from configuration on each access.
        /// </summary>
        public bool SmsEnabled => InstanceConfig.Current.SmsEnabled;

        #region properties

        /// <summary>
        /// Both sign-up commands read this flag when they run, not when they are created, so a
        /// change made after binding is still honoured. SetProperty raises a notification only when
        /// the value changes.
        /// </summary>
        public bool RulesAccepted
        {
            get
            {
                return _rulesAccepted;
            }
            set
            {
                SetProperty(ref _rulesAccepted, value);
            }
        }

        #endregion

        public SignUpViewModel(IUserDialogs userDialogs, IAuthenticationService authenticationService, IUtilitiesService utilitiesService)
        {
            _authenticationService = authenticationService;
            _utilitiesService = utilitiesService;
        }

        #region Commands

        /// <summary>
        /// Each read of this property returns a new command.
        /// </summary>
        public ICommand LoginWithSmsCommand
        {
            get
            {
                return new MvxCommand(async () =>
                {
                    // Without consent, a notification is shown and no navigation happens.
                    if (!RulesAccepted)
                    {
                        ShowSidebarMvxMessage.Publish(this, null,
                            UserInterface.NoRulesAgreedError, SidebarType.Notification);
                        return;
                    }

                    // The sign-up screens take a string parameter, and an empty string is passed
                    // here.
                    await NavigateTo<SignUpUsingSMSViewModel, string>(string.Empty);
                });
            }
        }
        
        public ICommand LoginWithMailCommand
        {
            get
            {
                return new MvxCommand(async () =>
                {
                    // Same consent check as the SMS route.
                    if (!RulesAccepted)
                    {
                        ShowSidebarMvxMessage.Publish(this, null,
                            UserInterface.NoRulesAgreedError, SidebarType.Notification);
                        return;
                    }

                    await NavigateTo<SignUpUsingEmailViewModel, string>(string.Empty);
                });
            }
        }

        /// <summary>
        /// The builder receives only the utilities service and not this view model.
        /// </summary>
        public IMvxCommand AgreementForRulesCommand => new AgreementForRulesCommandBuilder(_utilitiesService)
            .BuildCommand();



        /// <summary>
        /// Requests the intro animations to resume (true) when this screen closes.
        /// </summary>
        public override async Task<bool> Close()
        {
            // The message is published before the base close is awaited, so it is sent whatever
            // the close returns.
            ServicesLocation.Messenger.Publish(new AnimationStateChangeRequestMessage(this, true));
            return await base.Close();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Only SetProperty touches this flag here, so it changes only when something else assigns
        /// it.
        /// </summary>
        public bool IsLoadingInProgress
        {
            get => _isLoadingInProgress;
            set => SetProperty(ref _isLoadingInProgress, value);
        }
        #endregion
    }
}
