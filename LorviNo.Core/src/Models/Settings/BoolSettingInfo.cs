/*
 * Wraps a yes/no setting that checks itself against its Required flag. Each time the value changes
 * it runs an optional callback, one for true and another for false.
 */
namespace LorviNo.Core.Models.Settings
{
    using System;

    public class BoolSettingInfo : SettingInfo<bool>
    {
        public BoolSettingInfo(string title, bool required)
        {
            Title = title;
            Required = required;
        }

        public BoolSettingInfo(string title, bool required, Action checkedAction, Action uncheckedAction) : this(title, required)
        {
            _checkedAction = checkedAction;
            _uncheckedAction = uncheckedAction;
        }

        /// <summary>
        /// A required setting is valid only when true; an optional one is valid either way.
        /// </summary>
        protected override bool ValidateValue() => Required && Value || !Required;

        protected override void ValueChanged()
        {
            base.ValueChanged();

            // Either action is null when the two-argument constructor was used, so each call is
            // null-conditional.
            if (Value)
            {
                _checkedAction?.Invoke();
            }
            else
            {
                _uncheckedAction?.Invoke();
            }
        }

        private readonly Action _checkedAction;
        private readonly Action _uncheckedAction;
    }
}
