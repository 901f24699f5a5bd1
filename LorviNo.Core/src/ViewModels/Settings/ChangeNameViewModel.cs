/*
 * Edits the user's full name and posts it as a first name and a surname. On success it broadcasts
 * ReloadUserSettingsMessage and closes; otherwise it shows the server's formatted error messages
 * in a sidebar banner.
 */
using System;
using System.Linq;
using MvvmCross.Commands;
using LorviNo.Core.Messenging.Messages.Main;
using LorviNo.Core.Messenging.Messages.Settings;
using LorviNo.Core.Services;
using LorviNo.Core.Services.Settings;
using LorviNo.Core.ViewModels.Base;

namespace LorviNo.Core.ViewModels.Settings
{
    public class ChangeNameViewModel : BaseApplicationMvxViewModel<string>
    {
        private string _name;
        private readonly ISettingsService _settingsService;

        public ChangeNameViewModel(ISettingsService settingsService)
        {
            _settingsService = settingsService;
        }

        public string Name
        {
            get => _name;
            set
            {
                if (value == _name)
                {
                    return;
                }
                _name = value;
                RaisePropertyChanged();
            }
        }
        
        public override void Prepare(string parameter)
        {
            Name = parameter;
        }

        /// <summary>
        /// A new command object is created on each read.
        /// </summary>
        public IMvxCommand DoneCommand => new MvxCommand(async () =>
        {
            // The name is split on single spaces: "First Middle Last" posts "First" and "Last" and
            // drops the middle word, while a single word posts a null surname.
            var names = Name.Split(' ');
            var firstName = names.FirstOrDefault();
            var lastName = names.Length == 1 ? null : names.LastOrDefault();
            
            var response = await _settingsService.PostUserInfo(name: firstName, surname: lastName);
            if (response.IsSuccess)
            {
                ServicesLocation.Messenger.Publish(new ReloadUserSettingsMessage(this));
                CloseCommand.Execute();
                return;
            }
            
            ShowSidebarMvxMessage.Publish(this,null,response.FormattedErrorMessages);
        });
    }
}
