/*
 * Routes the simple start screen. Login goes to the SMS login screen when SimpleStartScreenEnabled
 * is set, and otherwise to SimpleSignInViewModel. Register always opens SimpleSignUpViewModel.
 * Each command publishes an animation state change with false only after its navigation task has
 * completed.
 */
using MvvmCross.Commands;
using LorviNo.Core.Configuration;
using LorviNo.Core.Messenging.Messages.Start;
using LorviNo.Core.Services;
using LorviNo.Core.ViewModels.Base;
using LorviNo.Core.ViewModels.Help;

namespace LorviNo.Core.ViewModels.Login
{
    public class SimpleStartScreenViewModel : BaseApplicationMvxViewModel<string>

    {
        public IMvxCommand ProceedToLoginCommand => new MvxCommand(async () =>
        {
            
            // The configuration flag is read each time the command runs, not when it is created.
            if (InstanceConfig.Current.SimpleStartScreenEnabled)
                await NavigateTo<LoginUsingSmsViewModel, string>(string.Empty);
            else
                await NavigateTo<SimpleSignInViewModel, string>(string.Empty);
            
            // Publishing false here pairs with the true that SignInViewModel publishes when it
            // closes.
            ServicesLocation.Messenger.Publish(new AnimationStateChangeRequestMessage(this, false));
        });

        public IMvxCommand ProceedToRegisterCommand => new MvxCommand(async () =>
        {
            await NavigateTo<SimpleSignUpViewModel, string>(string.Empty);
            ServicesLocation.Messenger.Publish(new AnimationStateChangeRequestMessage(this, false));
        });
        
    }
}
