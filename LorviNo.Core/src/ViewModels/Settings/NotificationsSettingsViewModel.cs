/*
 * Shows notification settings as one flat observable list in which each group header is followed
 * by its entries, and posts changed entries when the screen closes. Prepare loads settings from
 * the settings service and sorts them by type into push, email and SMS groups plus a list of
 * common entries. It then fills the list with the common entries first, followed by each non-empty
 * group. Close first saves every non-group entry whose ValueChanged is set. A failed save shows an
 * error sidebar, and that entry keeps its flag.
 */
using System;
using Acr.UserDialogs;
using MvvmCross.ViewModels;
using System.Collections.Generic;
using MvvmCross;
using System.Threading.Tasks;
using System.Linq;
using System.Runtime.CompilerServices;
using LorviNo.Core.ViewModels.Base;
using MvvmCross.Commands;
using LorviNo.Core.Helpers.Settings;
using LorviNo.Core.Interfaces;
using System.Resources;
using LorviNo.Core.Data.DataStructures;
using Xamarin.Essentials;
using Newtonsoft.Json;
using LorviNo.Core.Services.Settings;
using LorviNo.Core.Messenging.Messages.Main;
using LorviNo.Core.Services.Pictures;
using LorviNo.Core.Models.Settings;
using LorviNo.Core.Resources;

namespace LorviNo.Core.ViewModels.Settings
{
    public class NotificationsSettingsViewModel : BaseApplicationMvxViewModel<string>
    {
        private readonly ISettingsService _settingsService;

        /// <summary>
        /// Header objects reused across loads; LoadNotifications clears and refills their
        /// collections.
        /// </summary>
        private readonly NotificationGroup _pushNotificationsGroup;
        private readonly NotificationGroup _emailNotificationsGroup;
        private readonly NotificationGroup _smsNotificationsGroup;
        /// <summary>
        /// Entries of type Common, placed at the top of the list without a header.
        /// </summary>
        private readonly List<Notification> _commonNotifications;

        public NotificationsSettingsViewModel(ISettingsService settingsService)
        {
            _settingsService = settingsService;
            NotificationGroupsCollection = new MvxObservableCollection<Notification>();

            _pushNotificationsGroup = new NotificationGroup(UserInterface.NotificationSettings_NotificationPush);
            _emailNotificationsGroup = new NotificationGroup(UserInterface.NotificationSettings_NotificationEmail);
            _smsNotificationsGroup = new NotificationGroup(UserInterface.NotificationSettings_NotificationSMS);

            _commonNotifications = new();
        }

        private bool _dataLoadingInProgress;

        /// <summary>
        /// The setter raises change notification on every assignment, even when the value is
        /// unchanged.
        /// </summary>
        public bool DataLoadingInProgress
        {
            get => _dataLoadingInProgress;
            set
            {
                _dataLoadingInProgress = value;
                RaisePropertyChanged(nameof(DataLoadingInProgress));
            }
        }

        /// <summary>
        /// Because this is async void, Prepare returns at the first await, and the list is filled
        /// after navigation has continued.
        /// </summary>
        public override async void Prepare()
        {
            base.Prepare();

            // Cleared before loading so a repeated Prepare does not append duplicates.
            NotificationGroupsCollection.Clear();

            await LoadNotifications();

            if (_commonNotifications.Any())
            {
                NotificationGroupsCollection.AddRange(_commonNotifications.ToList());
            }

            // The order of these calls sets the order of groups on screen: push, then email, then
            // SMS.
            AddNotificationGroup(_pushNotificationsGroup);
            AddNotificationGroup(_emailNotificationsGroup);
            AddNotificationGroup(_smsNotificationsGroup);
        }

        public override async Task<bool> Close()
        {
            // Saving is awaited before the base close, so closing waits until every post has
            // returned.
            await SaveNotifications();
            return await base.Close();
        }

        private async Task SaveNotifications()
        {
            DataLoadingInProgress = true;

            // Group headers sit in the same collection as the entries, because NotificationGroup
            // is added as a Notification, so they are filtered out by type.
            var notificationsToSave = NotificationGroupsCollection
                .Where(g => g.Type != NotificationType.Group && g.ValueChanged)
                .ToList();

            foreach (var notification in notificationsToSave)
            {
                // Posts run one at a time, and a failure does not stop the remaining posts.
                var result = await _settingsService.PostNotificationSetting(notification);

                if (result.IsSuccess)
                {
                    notification.ValueChanged = false;
                }
                else
                {
                    ShowSidebarMvxMessage.Publish(this, null, result.FormattedErrorMessages, SidebarType.Error);
                }
            }

            DataLoadingInProgress = false;
        }

        private async Task LoadNotifications()
        {
            DataLoadingInProgress = true;

            var result = await _settingsService.GetNotificationsSettings();
            // On failure, or when Results is null, the groups and common entries keep their
            // previous contents.
            if (result.IsSuccess && result.Results != null)
            {
                _pushNotificationsGroup.NotificationsCollection.Clear();
                _emailNotificationsGroup.NotificationsCollection.Clear();
                _smsNotificationsGroup.NotificationsCollection.Clear();

                _pushNotificationsGroup.NotificationsCollection.AddRange(result.Results.Where(n => n.Type == NotificationType.Push));
                _emailNotificationsGroup.NotificationsCollection.AddRange(result.Results.Where(n => n.Type == NotificationType.Email));
                _smsNotificationsGroup.NotificationsCollection.AddRange(result.Results.Where(n => n.Type == NotificationType.Sms));

                _commonNotifications.Clear();

                if (result.Results.Any(n => n.Type == NotificationType.Common))
                {
                    _commonNotifications.AddRange(result.Results.Where(n => n.Type == NotificationType.Common));
                }
            }

            DataLoadingInProgress = false;
        }

        private void AddNotificationGroup(NotificationGroup group)
        {
            // A null or empty group adds neither a header nor entries, so a header never appears
            // on its own.
            if (group.NotificationsCollection == null || !group.NotificationsCollection.Any()) return;

            NotificationGroupsCollection.Add(group);

            foreach (var notification in group.NotificationsCollection)
            {
                NotificationGroupsCollection.Add(notification);
            }
        }

        public MvxObservableCollection<Notification> NotificationGroupsCollection { get; }
    }
}
