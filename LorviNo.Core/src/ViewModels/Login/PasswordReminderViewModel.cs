/*
 * Declares a view model with a string navigation parameter and only an empty constructor. It adds
 * no state or commands, so its behaviour is entirely that of BaseApplicationMvxViewModel.
 */
using MvvmCross.Commands;
using MvvmCross.Plugin.Messenger;
using LorviNo.Core.Commands.Authentication;
using LorviNo.Core.Commands.Base;
using LorviNo.Core.Configuration;
using LorviNo.Core.Data.DataStructures;
using LorviNo.Core.Messenging.Messages;
using LorviNo.Core.Messenging.Messages.Main;
using LorviNo.Core.Services;
using LorviNo.Core.Services.Authentication;
using LorviNo.Core.ViewModels.Base;
using LorviNo.Networking.Models.Requests.Authentication;

namespace LorviNo.Core.ViewModels.Login
{
    public class PasswordReminderViewModel : BaseApplicationMvxViewModel<string>
    {
        public PasswordReminderViewModel()
        {
        }
    }
}
