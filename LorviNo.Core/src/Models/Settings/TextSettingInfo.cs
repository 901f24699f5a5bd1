/*
 * Text setting whose validation checks that the value's length lies between the minimum and
 * maximum, both inclusive.
 */
using LorviNo.Core.Utils;

namespace LorviNo.Core.Models.Settings
{
    public class TextSettingInfo : SettingInfo<string>
    {
        public TextSettingInfo(string title, int minLength, int maxLength)
        {
            Title = title;
            MinValueLength = minLength;
            MaxValueLength = maxLength;
            CustomValidation = ValidateTexSetting;
        }

        private bool ValidateTexSetting()
        {
            // A null value counts as length 0, so it passes only when MinValueLength is 0 or less.
            if ((Value?.Length ?? 0) < MinValueLength)
                return false;
            if ((Value?.Length ?? 0) > MaxValueLength)
                return false;

            return true;
        }

        public override void ClearValue()
        {
            // Value is reset to an empty string before the base clear runs.
            Value = "";
            base.ClearValue();
        }
    }
}
