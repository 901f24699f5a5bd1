/*
 * Backs a menu sheet with map, rules, privacy, notification-settings and language actions, and
 * each action closes the sheet or leaves it open. Prepare copies the notification-options flag
 * from the navigation parameters. PushEnabled combines that flag with the push registrator and the
 * stored channel visibility. The two settings commands close the sheet, wait 300 ms, then
 * navigate. While the view is resumed, a messenger subscription closes it on a
 * LocationGestureHiddenMessage, and Paused removes that subscription with the stored token.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using MvvmCross.Plugin.Messenger;
using LorviNo.Core.Commands.Base;
using LorviNo.Core.Configuration;
using LorviNo.Core.Configuration.Modules;
using LorviNo.Core.Data;
using LorviNo.Core.Data.Models;
using LorviNo.Core.Helpers.Settings;
using LorviNo.Core.Messenging.Messages;
using LorviNo.Core.Messenging.Messages.Main;
using LorviNo.Core.Models.Wallet;
using LorviNo.Core.Resources;
using LorviNo.Core.Services;
using LorviNo.Core.Services.Push;
using LorviNo.Core.ViewModels.Base;
using LorviNo.Core.ViewModels.Main;
using LorviNo.Core.ViewModels.Wallet;
using LorviNo.Networking.ApiInterfaces;
using LorviNo.Networking.Models.Responses;
using Acr.UserDialogs;
using Xamarin.Essentials;

using Language = LorviNo.Core.Models.Wallet.Language;

namespace LorviNo.Core.ViewModels.Corona
{
    public class CoronaMoreOptionsViewModel : BaseApplicationMvxViewModel<CoronaMoreOptionsNavigationParams>
    {
        private readonly IPushRegistratorService _pushRegistrator;
        /// <summary>
        /// Token returned by the subscription in Resumed, kept so Paused can remove that same
        /// handler.
        /// </summary>
        private MvxSubscriptionToken _tokenHide;

        public CoronaMoreOptionsViewModel(IPushRegistratorService pushRegistrator)
        {
            _pushRegistrator = pushRegistrator;
        }

        private bool _notificationOptionsVisible;
        public bool NotificationOptionsVisible { get => _notificationOptionsVisible; set => SetProperty(ref _notificationOptionsVisible, value); }

        /// <summary>
        /// True only when the notification options are visible and either pushes are possible or,
        /// if they are not, the channel visibility is All. Example: options visible, pushes
        /// impossible and visibility Sms gives false, so the settings command below does nothing.
        /// </summary>
        public bool PushEnabled => (_pushRegistrator.PushesPossible && NotificationOptionsVisible) ||
                                   (!_pushRegistrator.PushesPossible && NotificationOptionsVisible && LorviNoSettings.NotificationChannelVisibility == NotificationChannelVisibility.All);

        public Language CurrentLanguage => (Language)LorviNoSettings.Language;

        /// <summary>
        /// Each read of this property builds a new command instance. The map request is published
        /// first and the sheet is closed afterwards.
        /// </summary>
        public ICommand MapCommand => new MvxExceptionGuardedCommand(async () =>
        {
            ServicesLocation.Messenger.Publish(new ShowMapMessage(this));
            await Close();
        });

        public ICommand RulesCommand => new MvxExceptionGuardedCommand(async () =>
        {
            // Any failure to open the link is swallowed, so the sheet stays open and no error is
            // shown.
            try
            {
                await Browser.OpenAsync(InstanceConfig.Current.RulesDownloadLink);
            }
            catch
            {
                // nothing - show nothing
            }
        });

        public ICommand PrivacyCommand => new MvxExceptionGuardedCommand(async () =>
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

        public override void Prepare(CoronaMoreOptionsNavigationParams parameter)
        {
            base.Prepare(parameter);
            NotificationOptionsVisible = parameter.NotificationOptionsVisible;
        }

        /// <summary>
        /// Returns silently unless the options are visible and PushEnabled holds. The empty string
        /// parameter leaves _moveToMap false in the settings view, so its Save closes it instead of
        /// going to the main view.
        /// </summary>
        public virtual ICommand NotificationsSettingsCommand => new MvxExceptionGuardedCommand(async () =>
        {
            if (!NotificationOptionsVisible)
            {
                return;
            }

            if (!PushEnabled)
            {
                return;
            }

            await Close();
            await Task.Delay(300);
            await NavigateTo<CoronaNotificationsSettingsViewModel, string>(string.Empty);
        });

        public virtual ICommand LanguageSettingsCommand => new MvxExceptionGuardedCommand(async () =>
        {
            await Close();
            await Task.Delay(300);
            await NavigateTo<ChangeLanguageViewModel, string>(string.Empty);
        });

        public override void Resumed()
        {
            base.Resumed();
            // Subscribes again on every resume. Because Paused unsubscribes with this token, one
            // handler is active while the view is shown.
            _tokenHide = ServicesLocation.Messenger.Subscribe<LocationGestureHiddenMessage>(msg => CloseCommand.Execute());
        }

        public override void Paused()
        {
            ServicesLocation.Messenger.Unsubscribe<LocationGestureHiddenMessage>(_tokenHide);
            base.Paused();
        }
    }
}
