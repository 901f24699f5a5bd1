/*
 * Lets the user edit either the contact e-mail or the payout e-mail and save it. The caller passes
 * a ChangeEmailNavigationData, and Prepare copies its address into the bound EmailValue and its
 * flag into _isPayPal, so Prepare must run before DoneCommand. DoneCommand checks the format with
 * IsValid, posts only the chosen field through the settings service, then either reloads the user
 * settings and closes or shows the server's errors in a banner.
 */
using System;
using System.Net.Http;
using System.Text.RegularExpressions;
using MvvmCross.Commands;
using Splat;
using LorviNo.Core.Commands.Base;
using LorviNo.Core.Helpers.Settings;
using LorviNo.Core.Messenging.Messages.Main;
using LorviNo.Core.Messenging.Messages.Settings;
using LorviNo.Core.Resources;
using LorviNo.Core.Services;
using LorviNo.Core.Services.Settings;
using LorviNo.Core.ViewModels.Base;

namespace LorviNo.Core.ViewModels.Settings
{
    /// <summary>
    /// Carries the current address and which of the two e-mail fields is being edited.
    /// </summary>
    public class ChangeEmailNavigationData
    {
        public string Email { get; }
        public  bool IsPayPal { get; }
        public ChangeEmailNavigationData(string email, bool isPayPal)
        {
            Email = email;
            IsPayPal = isPayPal;
        }
    }
    /// <summary>
    /// Edits either the contact e-mail or the payout e-mail, depending on the navigation flag.
    /// </summary>
    public class ChangeEmailViewModel : BaseApplicationMvxViewModel<ChangeEmailNavigationData>
    {
        private string _emailValue;
        private readonly ISettingsService _settingsService;
        private readonly IUtilitiesService _utilitiesService;
        private bool _isPayPal;

        public ChangeEmailViewModel(ISettingsService settingsService, IUtilitiesService utilitiesService)
        {
            _settingsService = settingsService;
            _utilitiesService = utilitiesService;
        }

        public override void Prepare(ChangeEmailNavigationData parameter)
        {
            _isPayPal = parameter.IsPayPal;
            // Assigning through the setter raises a change notification, so a bound field shows
            // the starting address.
            EmailValue = parameter.Email;
            base.Prepare();
        }

        public string EmailValue
        {
            get => _emailValue;
            set
            {
                if (value == _emailValue)
                {
                    return;
                }
                _emailValue = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// The expression-bodied property builds a new command object each time it is read.
        /// </summary>
        public IMvxCommand DoneCommand => new MvxCommand(async () =>
        {
            _utilitiesService.HideKeyboard();
            // Invalid input stops here with an error banner, and no request is sent.
            if (!IsValid(EmailValue))
            {
                ShowSidebarMvxMessage.Publish(this,null,UserInterface.Email_Address_Not_Valid, Data.DataStructures.SidebarType.Error);
                return;
            }

            Networking.Models.Responses.Response response = null;
            // Only one named argument is passed, so only the chosen e-mail field is sent.
            if (_isPayPal)
            {
                response = await _settingsService.PostUserInfo(paypalEmail: EmailValue);    
            }
            else
            {
                response = await _settingsService.PostUserInfo(email: EmailValue);
            }

            // On success the profile is reloaded so that other screens show the new address.
            if (response.IsSuccess)
            {
                ServicesLocation.Messenger.Publish(new ReloadUserSettingsMessage(this));
                CloseCommand.Execute();
            }
            else
            {
                ShowSidebarMvxMessage.Publish(this, null, response.FormattedErrorMessages, Data.DataStructures.SidebarType.Error);
            }
        });
        
        public bool IsValid(string email)
        {
            if (string.IsNullOrEmpty(email))
            {
                return false;
            }
            var regex = new Regex(@"^([\w\.\-\+]+)@([\w\-]+)((\.(\w){2,})+)$");
            var match = regex.Match(email);
            return match.Success;
        }
        
    }
}
