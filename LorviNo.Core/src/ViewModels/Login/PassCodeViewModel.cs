/*
 * Drives entry of a four-character SMS code for registration. A messenger subscription made in the
 * constructor lets an incoming SMS fill the code. Setting CodeString, whether from the view or
 * from that SMS, refreshes the counter and submits the code through ConfirmCodeCommand as soon as
 * it reaches four characters. ResendCodeCommand asks for a new code for the phone number received
 * in Prepare and reports the result in a sidebar, and Dispose ends the subscription.
 */
using System.Windows.Input;
using MvvmCross.Plugin.Messenger;
using LorviNo.Core.Commands.Authentication;
using LorviNo.Core.Commands.Base;
using LorviNo.Core.Data.DataStructures;
using LorviNo.Core.Messenging.Messages;
using LorviNo.Core.Messenging.Messages.Main;
using LorviNo.Core.Services;
using LorviNo.Core.Services.Authentication;
using LorviNo.Core.ViewModels.Base;
using LorviNo.Networking.Models.Requests.Authentication;


namespace LorviNo.Core.ViewModels.Login
{
    public class PassCodeViewModel : BaseApplicationMvxViewModel<string>
    {
        private readonly IAuthenticationService _authenticationService;
        /// <summary>
        /// Kept for the view model's lifetime so the subscription stays active until Dispose.
        /// </summary>
        private readonly MvxSubscriptionToken _passCodeArrivedToken;
        private const int MaxInputCount = 4;

        private string _codeString = "";

        public PassCodeViewModel(IAuthenticationService authenticationService)
        {
            _authenticationService = authenticationService;
            _passCodeArrivedToken = ServicesLocation.Messenger.Subscribe<PassCodeArrivedMessage>(PassCodeArrivedAction);
        }

        private void PassCodeArrivedAction(PassCodeArrivedMessage obj)
        {
            // Spaces are removed and trailing whitespace is trimmed, then the text must split on
            // ':' into exactly two parts. "Code: 1234" becomes "Code:1234" and sets "1234", while
            // text with no colon or with two colons is ignored.
            var message = obj.SmsContent?.Replace(" ", "")?.TrimEnd();
            if (string.IsNullOrEmpty(message))
                return;

            string[] words = message.Split(':');
            if (words.Length != 2)
                return;

            CodeString = words[1];
        }

        public ICommand ConfirmCodeCommand => new ConfirmCodeCommandBuilder(this, _authenticationService).BuildCommand();

        public ICommand ResendCodeCommand => new MvxExceptionGuardedCommand(async () =>
        {
            // The first argument is passed empty and the code type is always Register.
            var result = await _authenticationService.ResendSmsCode("", PhoneNumber, CodeType.Register);
            if (result.IsSuccess)
                ServicesLocation.Messenger.Publish(new ShowSidebarMvxMessage(this, new SidebarPresentationData()
                {
                    Title = string.Empty, Message = Resources.UserInterface.SMS_Code_Resend, Duration = 4000, SidebarType = Data.DataStructures.SidebarType.Default
                }));
            else
                ServicesLocation.Messenger.Publish(new ShowSidebarMvxMessage(this, new SidebarPresentationData()
                {
                    Title = Resources.UserInterface.ErrorOccured, Message = result.FormattedErrorMessages, Duration = 4000, SidebarType = Data.DataStructures.SidebarType.Error
                }));
        });

        public override void Prepare(string parameter)
        {
            PhoneNumber = parameter;
        }

        public string PhoneNumber { get; private set; }

        public string CodeString
        {
            get
            {
                return _codeString;
            }
            set
            {
                if (SetProperty(ref _codeString, value))
                {
                    RaisePropertyChanged(() => CanVerify);
                    RaisePropertyChanged(() => InputCountString);
                    // Auto-submission fires only on an actual change to exactly four characters,
                    // so a longer or shorter SMS code is stored but not sent.
                    if (CanVerify)
                        ConfirmCodeCommand.Execute(null);
                }
            }
        }

        public bool CanVerify => CodeString.Length == MaxInputCount;

        /// <summary>
        /// Shows progress such as "2 / 4".
        /// </summary>
        public string InputCountString => $"{CodeString.Length} / {MaxInputCount}";

        public override void Dispose()
        {
            base.Dispose();
            _passCodeArrivedToken.Dispose();
        }
    }
}
