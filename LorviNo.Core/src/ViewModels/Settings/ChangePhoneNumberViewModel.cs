/*
 * Holds a new mobile number for editing and derives a fixed prefix and a digit count from the
 * localized phone number mask. Saving is delegated to SaveNewPhoneNumberCommandBuilder.
 */
using System.Windows.Input;
using LorviNo.Core.Commands.Profile;
using LorviNo.Core.Resources;
using LorviNo.Core.Services.Settings;
using LorviNo.Core.ViewModels.Base;

namespace LorviNo.Core.ViewModels.Settings
{
    public class ChangePhoneNumberViewModel : BaseApplicationMvxViewModel<string>
    {
        string _mobileNumber;
        private readonly ISettingsService _settingsService;

        public string Prefix { get; private set; }
        public int Length { get; private set; }
        
        public ChangePhoneNumberViewModel(ISettingsService settingsService)
        {
            _settingsService = settingsService;
            
            var mask = UserInterface.PhoneNumberMask;
            
            // Every "x" in the mask is a placeholder. For a mask "+48xxxxxxxxx", Prefix is "+48"
            // and Length is 9. Length counts only the placeholders when the prefix appears as one
            // unbroken run in the mask.
            Prefix = mask.Replace("x", string.Empty);
            Length = mask.Replace(Prefix, string.Empty).Length;
        }
        
        public string MobileNumber
        {
            get => _mobileNumber;
            set
            {
                if (value == _mobileNumber)
                {
                    return;
                }
                _mobileNumber = value;
                RaisePropertyChanged();
            }
        }

        public ICommand SaveNewPhoneNumberCommand => new SaveNewPhoneNumberCommandBuilder(this, _settingsService).BuildCommand();
    }
}
