/*
 * Lets the user pick one notification channel (push, SMS or voice SMS) and stores the choice on
 * the server. Prepare decides which channels are visible from the stored channel visibility and
 * the push registrator, then picks an initial channel from the server's stored preferences. The
 * three selection properties are mutually exclusive and are set to true only after the server
 * accepts the matching preference. A shared _executing flag, guarded by _key, lets one command run
 * at a time. Save either navigates to the main view or closes, depending on whether Prepare
 * received a non-empty parameter.
 */
using System;
using System.Windows.Input;
using Acr.UserDialogs;
using Microsoft.AppCenter.Crashes;
using LorviNo.Core.Commands.Base;
using LorviNo.Core.Configuration.Modules;
using LorviNo.Core.Data;
using LorviNo.Core.Data.DataStructures;
using LorviNo.Core.Data.Models;
using LorviNo.Core.Helpers.Settings;
using LorviNo.Core.Messenging.Messages.Main;
using LorviNo.Core.Resources;
using LorviNo.Core.Services.Push;
using LorviNo.Core.ViewModels.Base;
using LorviNo.Core.ViewModels.Main;
using LorviNo.Networking.ApiInterfaces;
using LorviNo.Networking.Models.Responses;
using Xamarin.Essentials;

namespace LorviNo.Core.ViewModels.Corona
{
    public class CoronaNotificationsSettingsViewModel : BaseApplicationMvxViewModel<string>
    {
        private readonly IPushRegistratorService _pushRegistrator;
        private readonly IRestService _restService;

        /// <summary>
        /// Result of the push-enabled check in Prepare, used only for the first choice of a
        /// fallback channel.
        /// </summary>
        private bool _enabled;
        /// <summary>
        /// Set while a command is running, so a second command started meanwhile returns at its
        /// guard.
        /// </summary>
        private bool _executing;
        /// <summary>
        /// True when Prepare got a non-empty parameter; Save then navigates to the main view
        /// instead of closing.
        /// </summary>
        private bool _moveToMap;
        private readonly object _key = new object();

        public CoronaNotificationsSettingsViewModel(IPushRegistratorService pushRegistrator, IRestService restService)
        {
            _pushRegistrator = pushRegistrator;
            _restService = restService;
        }

        public bool PushVisible { get; private set; }
        public bool SmsVisible { get; private set; }
        public bool VoiceSmsVisible { get; private set; }

        private bool _pushSelected;
        /// <summary>
        /// Setting true clears the other two backing fields directly rather than through their
        /// setters, which would call back into this one. Both are then re-raised so bindings
        /// refresh. Setting false selects nothing else. An unchanged value returns early with no
        /// notifications.
        /// </summary>
        public bool PushSelected
        {
            get => _pushSelected;
            set
            {
                if (!SetProperty(ref _pushSelected, value))
                {
                    return;
                }

                if (value)
                {
                    _smsSelected = false;
                    _voiceSmsSelected = false;
                }

                RaisePropertyChanged(() => SmsSelected);
                RaisePropertyChanged(() => VoiceSmsSelected);
            }
        }
        
        private bool _smsSelected;
        public bool SmsSelected
        {
            get => _smsSelected;
            set
            {
                if (!SetProperty(ref _smsSelected, value))
                {
                    return;
                }

                if (value)
                {
                    _pushSelected = false;
                    _voiceSmsSelected = false;
                }

                RaisePropertyChanged(() => PushSelected);
                RaisePropertyChanged(() => VoiceSmsSelected);
            }
        }

        private bool _voiceSmsSelected;
        public bool VoiceSmsSelected
        {
            get => _voiceSmsSelected;
            set
            {
                if (!SetProperty(ref _voiceSmsSelected, value))
                {
                    return;
                }

                if (value)
                {
                    _pushSelected = false;
                    _smsSelected = false;
                }

                RaisePropertyChanged(() => PushSelected);
                RaisePropertyChanged(() => SmsSelected);
            }
        }

        /// <summary>
        /// Does nothing if push is already selected or another command holds _executing. Push
        /// registration must succeed first; if it returns false, nothing is posted and no error is
        /// shown.
        /// </summary>
        public ICommand SetPushCommand => new MvxExceptionGuardedCommand(async () =>
        {
            if (PushSelected)
            {
                return;
            }

            lock (_key)
            {
                if (_executing)
                {
                    return;
                }

                _executing = true;
            }

            try
            {
            if (await _pushRegistrator.RegisterToPushAsync())
            {
                try
                {
                    // The three flags differ between the commands only in which one is true: the
                    // second here, the first for SMS and the third for voice SMS. The selection
                    // changes only when the server reports success.
                    if ((await _restService.Execute<IPushApi>(api => api.PostNotificationsPreferences(false, true, false))).IsSuccess)
                    {
                        PushSelected = true;
                    }
                    else
                    {
                        ShowSidebarMvxMessage.Publish(this, UserInterface.ErrorOccured,
                            UserInterface.InternetConnectionError, SidebarType.Error, 4000);
                    }
                }
                catch (Exception e)
                {
                    Crashes.TrackError(e);
                    ShowSidebarMvxMessage.Publish(this, UserInterface.ErrorOccured,
                        UserInterface.InternetConnectionError, SidebarType.Error, 4000);
                }
            }

            }
            finally
            {
                // Released in finally, so a failed registration or request still frees the guard.
                _executing = false;
            }
        });

        /// <summary>
        /// Same guard sequence as push, but with no registration step. The flag is released after
        /// the catch, so a failed request or a thrown exception both end with the guard freed.
        /// </summary>
        public ICommand SetSmsCommand => new MvxExceptionGuardedCommand(async () =>
        {
            if (SmsSelected)
            {
                return;
            }

            lock (_key)
            {
                if (_executing)
                {
                    return;
                }

                _executing = true;
            }

            try
            {
                if ((await _restService.Execute<IPushApi>(api => api.PostNotificationsPreferences(true, false, false))).IsSuccess)
                {
                    SmsSelected = true;
                }
                else
                {
                    ShowSidebarMvxMessage.Publish(this, UserInterface.ErrorOccured,
                        UserInterface.InternetConnectionError, SidebarType.Error, 4000);
                }
            }
            catch (Exception e)
            {
                Crashes.TrackError(e);
                ShowSidebarMvxMessage.Publish(this, UserInterface.ErrorOccured,
                    UserInterface.InternetConnectionError, SidebarType.Error, 4000);
            }
            
            
            _executing = false;
        });

        public ICommand SetVoiceSmsCommand => new MvxExceptionGuardedCommand(async () =>
        {
            if (VoiceSmsSelected)
            {
                return;
            }

            lock (_key)
            {
                if (_executing)
                {
                    return;
                }

                _executing = true;
            }

            try
            {
                if ((await _restService.Execute<IPushApi>(api => api.PostNotificationsPreferences(false, false, true))).IsSuccess)
                {
                    VoiceSmsSelected = true;
                }
                else
                {
                    ShowSidebarMvxMessage.Publish(this, UserInterface.ErrorOccured,
                        UserInterface.InternetConnectionError, SidebarType.Error, 4000);
                }
            }
            catch (Exception e)
            {
                Crashes.TrackError(e);
                ShowSidebarMvxMessage.Publish(this, UserInterface.ErrorOccured,
                    UserInterface.InternetConnectionError, SidebarType.Error, 4000);
            }
            
            
            
            _executing = false;
        });
        
        /// <summary>
        /// Takes the guard like the channel commands, so Save does nothing while a channel request
        /// is still running.
        /// </summary>
        public ICommand SaveCommand => new MvxExceptionGuardedCommand(async () =>
        {
            lock (_key)
            {
                if (_executing)
                {
                    return;
                }

                _executing = true;
            }

            if (_moveToMap)
            {
                await NavigateTo<MainViewModel, string>(string.Empty);
            }
            else
            {
                await Close();
            }
        });

        /// <summary>
        /// Runs as async void, so callers do not wait for the channel selection below. Push starts
        /// visible in every case, and the default case matches Sms.
        /// </summary>
        public override async void Prepare(string parameter)
        {
            switch (LorviNoSettings.NotificationChannelVisibility)
            {
                case NotificationChannelVisibility.Push:
                {
                    PushVisible = true;
                    SmsVisible = false;
                    VoiceSmsVisible = false;
                    break;
                }

                case NotificationChannelVisibility.Sms:
                {
                    PushVisible = true;
                    SmsVisible = true;
                    VoiceSmsVisible = false;
                    break;
                }

                case NotificationChannelVisibility.VoiceSms:
                {
                    PushVisible = true;
                    SmsVisible = false;
                    VoiceSmsVisible = true;
                    break;
                }

                case NotificationChannelVisibility.All:
                {
                    PushVisible = true;
                    SmsVisible = true;
                    VoiceSmsVisible = true;
                    break;
                }
                default:
                {
                    PushVisible = true;
                    SmsVisible = true;
                    VoiceSmsVisible = false;
                    break;
                }
            }

            // A null or empty parameter means Save will close; any other value means Save goes to
            // the main view.
            _moveToMap = !string.IsNullOrEmpty(parameter);

            // select channel which user subscribed if there is internet connection
            if (Connectivity.NetworkAccess == NetworkAccess.None)
            {
                UserDialogs.Instance.Toast(UserInterface.Corona_InternetConnectionError_Title);
                return;
            }

            _enabled = await _pushRegistrator.PushesEnabled();
            // Hiding push here also steers the fallback below and the remote branches that check
            // PushVisible.
            if (!_pushRegistrator.PushesPossible)
            {
                PushVisible = false;
            }

            // If push is unusable, SMS is preferred over voice SMS for a first selection before
            // the server is asked. Execute is not awaited, so if this command still holds
            // _executing, a later command below returns at its guard.
            if (!_enabled || !PushVisible)
            {
                if (SmsVisible)
                {
                    SetSmsCommand.Execute(null);
                }
                else if (VoiceSmsVisible)
                {
                    SetVoiceSmsCommand.Execute(null);
                }
            }
            

            // remote selected
            try
            {
                // Branch order: push preferred and enabled; push enabled with no SMS or voice
                // channel visible; push preferred but not enabled (voice first, then SMS); SMS
                // preferred and visible; voice preferred and visible. Otherwise, including a
                // failed response, it falls back to push if enabled and visible, then voice, then
                // SMS. Example: success, SMS preferred, SMS visible, push disabled selects SMS.
                var preferences = await _restService.Execute<IPushApi, NotificationsPreferencesResponse>(api => api.GetNotificationsPreferences());
                // Queried again rather than reusing _enabled, so this check reflects the state
                // after the request.
                var pushEnabled = await _pushRegistrator.PushesEnabled();

                if (preferences.IsSuccess && preferences.Results.PushNotificationPreferred && pushEnabled)
                {
                    SetPushCommand.Execute(null);
                }
                else if (preferences.IsSuccess && pushEnabled && !SmsVisible && !VoiceSmsVisible)
                {
                    SetPushCommand.Execute(null);
                }
                else if (preferences.IsSuccess && preferences.Results.PushNotificationPreferred)
                {
                    if (VoiceSmsVisible)
                    {
                        SetVoiceSmsCommand.Execute(null);
                    }
                    else if (SmsVisible)
                    {
                        SetSmsCommand.Execute(null);
                    }
                }
                else if (preferences.IsSuccess && preferences.Results.SmsNotificationPreferred && SmsVisible)
                {
                    SetSmsCommand.Execute(null);
                }
                else if (preferences.IsSuccess && preferences.Results.VoiceSmsNotificationPreferred && VoiceSmsVisible)
                {
                    SetVoiceSmsCommand.Execute(null);
                }
                else if (pushEnabled && PushVisible)
                {
                    SetPushCommand.Execute(null);
                }
                else if (VoiceSmsVisible)
                {
                    SetVoiceSmsCommand.Execute(null);
                }
                else if (SmsVisible)
                {
                    SetSmsCommand.Execute(null);
                }
            }
            catch (Exception)
            {
                // On any exception the flag is set locally without posting to the server, in the
                // order push, voice SMS, SMS.
                if (PushVisible)
                {
                    PushSelected = true;
                }
                else if (VoiceSmsVisible)
                {
                    VoiceSmsSelected = true;
                }
                else
                {
                    SmsSelected = true;
                }
            }
        }
    }
}
