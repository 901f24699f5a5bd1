/*
 * Eleven-digit numeric setting whose validity and derived BirthDate both come from
 * LegalSettingsValidators helpers.
 */
namespace LorviNo.Core.Models.Settings
{
    using System;

    public class PeselNumberSettingInfo : SettingInfo<string>
    {
        public DateTime? BirthDate { get; private set; }

        public PeselNumberSettingInfo(string title)
        {
            Title = title;
            MaxValueLength = 11;
            InputType = Settings.InputType.Number;
        }

        protected override bool ValidateValue()
        {
            return Helpers.Settings.LegalSettingsValidators.IsValidInsuranceNumber(Value);
        }

        protected override void ValueChanged()
        {
            base.ValueChanged();

            // Runs after the base change handling so that BirthDate follows each new value; it is
            // recomputed even when the value fails validation.
            InsuranceNumberChanged();
        }

        private void InsuranceNumberChanged()
        {
            BirthDate = Helpers.Settings.LegalSettingsValidators.GetDateOfBirthFromInsuranceNumber(Value);
        }
    }
}
