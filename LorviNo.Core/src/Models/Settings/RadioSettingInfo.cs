/*
 * Implements one boolean setting that acts as a radio button in a group. The group is every
 * RadioSettingInfo in the shared collection with the same GroupGuid, and switching one on switches
 * the others off through their own Value setters.
 */
namespace LorviNo.Core.Models.Settings
{
    using System;
    using System.Linq;
    using MvvmCross.ViewModels;
    using LorviNo.Core.Extensions.DotNet;

    public class RadioSettingInfo : SettingInfo<bool>
    {
        public RadioSettingInfo(string title, Guid groupGuid, MvxObservableCollection<ISettingInfo> settingsInformations)
        {
            // The collection is held by reference, so radios added to it later still join the
            // group.
            _settingsInformations = settingsInformations;
            GroupGuid = groupGuid;
            Title = title;
        }

        public Guid GroupGuid { get; }

        protected override void ValueChanged()
        {
            // Turns off every other radio with the same GroupGuid in the shared collection.
            foreach (var obj in _settingsInformations.OfType<RadioSettingInfo>().Where(s => s.GroupGuid == GroupGuid))
            {
                if (obj != this)
                {
                    // Setting false never calls ValueChanged, so the clearing ends after one pass
                    // and does not recurse.
                    obj.Value = false;
                }
            }
        }

        private readonly MvxObservableCollection<ISettingInfo> _settingsInformations;

        private bool _value1;

        /// <summary>
        /// Replaces the base setter entirely, so none of its null, equality, length or validation
        /// steps run for radios.
        /// </summary>
        public override bool Value
        {
            get => _value1;
            set
            {
                var oldValue = _value1;
                _value1 = value;
                // Raised on every assignment, even when the value is unchanged.
                OnPropertyChanged();

                // Only switching on clears the rest of the group, so switching off leaves the
                // others unchanged.
                if (_value1)
                {
                    ValueChanged();
                }

                if (oldValue != value)
                {
                    CustomValueChanged?.Invoke(value);
                }
            }
        }
    }
}
