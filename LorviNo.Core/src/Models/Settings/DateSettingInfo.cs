/*
 * Text setting holding a date string, capped at the length of its dd-MM-yyyy format and valid only
 * when it parses as a date.
 */
namespace LorviNo.Core.Models.Settings
{
    using System;

    public class DateSettingInfo : SettingInfo<string>
    {
        private readonly DateTime _minDate;

        public string DateFormat { get; } = "dd-MM-yyyy";

        public DateSettingInfo(string title, DateTime minDate)
        {
            _minDate = minDate;
            Title = title;
            MaxValueLength = DateFormat.Length;
        }

        protected override bool ValidateValue()
        {
            // The parse uses the current culture rather than DateFormat.
            if (!DateTime.TryParse(Value, out var date))
            {
                return false;
            }

            // Passes only when the parsed date is on or before the date given to the constructor
            // as minDate.
            return _minDate >= date;
        }
    }
}
