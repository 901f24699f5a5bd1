/*
 * Offers the sign-in choices: separate commands open the SMS login screen or the email login
 * screen, each passing an empty string. Both ignore taps while IsLoadingInProgress is set. Closing
 * the screen publishes an animation state change with true before the base close runs.
 * SimpleSignInViewModel is a subclass that adds nothing and forwards its constructor arguments to
 * SignInViewModel.
 */
using System.Threading.Tasks;
using System.Windows.Input;
using Acr.UserDialogs;
using MvvmCross.Commands;
using MvvmCross.Navigation;
using LorviNo.Core.Commands;
using LorviNo.Core.Configuration;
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
    /// <summary>
    /// Has no members of its own; it only forwards the three services to the base constructor.
    /// </summary>
    public class SimpleSignInViewModel : SignInViewModel
    {
        
        public SimpleSignInViewModel(IUserDialogs userDialogs, IAuthenticationService authenticationService, IUtilitiesService utilitiesService) : base(userDialogs, authenticationService, utilitiesService)
        {
            
        }
    }


    public class SignInViewModel : BaseApplicationMvxViewModel<string>, ISignViewModel
    {
        #region Fields
        private readonly IAuthenticationService _authenticationService;
        private readonly IUserDialogs _userDialogs;
        private readonly IUtilitiesService _utilitiesService;
        /// <summary>
        /// Backing field for IsLoadingInProgress, which both navigation commands read directly to
        /// decide whether to do nothing.
        /// </summary>
        private bool _isLoadingInProgress;
        
        #endregion

        /// <summary>
        /// Read from the current instance configuration on every access, not cached.
        /// </summary>
        public bool SmsEnabled => InstanceConfig.Current.SmsEnabled;

        public SignInViewModel(IUserDialogs userDialogs,
            IAuthenticationService authenticationService, IUtilitiesService utilitiesService)
        {
            _authenticationService = authenticationService;
            _utilitiesService = utilitiesService;
        }

        #region Commands

        /// <summary>
        /// A new command is created on each read; while loading is in progress it returns without
        /// navigating.
        /// </summary>
        public ICommand LoginWithSmsCommand
        {
            get
            {
                return new MvxCommand(async () =>
                {
                    if (_isLoadingInProgress) 
                        return;
                    await NavigateTo<LoginUsingSmsViewModel, string>(string.Empty);
                });
            }
        }

        public ICommand LoginWithMailCommand
        {
            get
            {
                return new MvxCommand(async () =>
                {
                    if (_isLoadingInProgress)
                        return;
                    await NavigateTo<LoginUsingEmailViewModel, string>(string.Empty);
                });
            }
        }
        
        /// <summary>
        /// Builds a fresh command from AgreementForRulesCommandBuilder on every read of the
        /// property.
        /// </summary>
        public IMvxCommand AgreementForRulesCommand =>  new AgreementForRulesCommandBuilder(_utilitiesService)
            .BuildCommand();

        #endregion

        #region Properties

        public bool IsLoadingInProgress
        {
            get => _isLoadingInProgress;
            // Raises a change notification only when the value actually changes.
            set
            {
                if (value == _isLoadingInProgress) 
                    return;
                _isLoadingInProgress = value;
                RaisePropertyChanged();
            }
        }
        #endregion

        /// <summary>
        /// Always reports true, and the setter discards any value given to it.
        /// </summary>
        public bool RulesAccepted
        {
            get => true;
            set { }
        }
        
        /// <summary>
        /// Publishes the animation state change with true; the start screens publish false after
        /// navigating here.
        /// </summary>
        public override async Task<bool> Close()
        {
            ServicesLocation.Messenger.Publish(new AnimationStateChangeRequestMessage(this,true));
            return await base.Close();
        }
    }
}
