/*
 * First step of a password change: a non-empty old password is passed as the navigation parameter
 * to NewPasswordViewModel. An empty one hides the keyboard and shows an error banner instead.
 */
using System.Windows.Input;
using MvvmCross.Commands;
using LorviNo.Core.Messenging.Messages.Main;
using LorviNo.Core.Services;
using LorviNo.Core.ViewModels.Base;

namespace LorviNo.Core.ViewModels.Settings
{
    public class ChangePasswordViewModel : BaseApplicationMvxViewModel<string>
    {
        private readonly IUtilitiesService _utilitiesService;

        public ChangePasswordViewModel(IUtilitiesService utilitiesService)
        {
            _utilitiesService = utilitiesService;
        }

        public string OldPassword { get; set; }
        
        public ICommand DoneCommand => new MvxCommand(async() =>
        {
            // Only emptiness is checked here; the old password itself is not verified at this
            // step.
            if (!string.IsNullOrEmpty(OldPassword))
            {
                await NavigateTo<NewPasswordViewModel, string>(OldPassword);
                return;
            }
            
            _utilitiesService.HideKeyboard();
            ShowSidebarMvxMessage.Publish(this,null,"Password cannot be empty.");
        });
    }
}
