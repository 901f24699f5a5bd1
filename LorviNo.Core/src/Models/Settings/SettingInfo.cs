/*
 * Provides the shared base for typed settings shown in bound views. It holds display and input
 * options, stores a value, validates it through an optional CustomValidation delegate and reports
 * validity flips through OnValidStateIsChange. The Value setter drives the sequence: it filters
 * the input, stores it, notifies bindings, validates, then calls the ValueChanged hook and
 * CustomValueChanged so subclasses and callers can react.
 */
namespace LorviNo.Core.Models.Settings
{
    using System;
    using MvvmCross;
    using MvvmCross.Base;
    using MvvmCross.Commands;
    using MvvmCross.ViewModels;
    using LorviNo.Core.Exceptions;
    using LorviNo.Core.Models.Base;
    using LorviNo.Core.Resources;

    public abstract class SettingInfo<T> : BindableObject, ISettingInfo
    {
        /// <summary>
        /// Starts with an empty handler, so ValidateValue can invoke it without a null check. The
        /// string argument is the setting's Title.
        /// </summary>
        public event EventHandler<string> OnValidStateIsChange = (sender, s) => { };
        private string _title;
        private T _value;
        private int _minValueLength;
        private int _maxValueLength;
        private bool _required;
        private bool _enabled = true;
        private InputType _inputType;
        private ImeOptions _imeOptions;

        /// <summary>
        /// Holds the last validity result, which ValidateValue compares against to detect a flip.
        /// </summary>
        bool PreviousValidateValue;

        public virtual string Title
        {
            get => _title;
            set
            {
                _title = value;
                OnPropertyChanged();
            }
        }

        public virtual void Initialize(T value)
        {
            // The value argument is ignored here. Only the remembered validity is reset, so a
            // valid first check raises no event and an invalid one does.
            PreviousValidateValue = true;
        }

        public virtual void ClearValue()
        {
        }

        public virtual T Value
        {
            get => _value;
            set
            {
                // Null is ignored, so a value cannot be cleared by assigning null.
                if (value == null)
                {
                    return;
                }

                // Equal values stop here with no notification or hooks. For a bool setting that
                // still holds its default false, assigning false is dropped.
                if (value != null && value.Equals(_value))
                {
                    return;
                }

                if (Value is string || Value is int)
                {
                    // For an int 12345 with MaxValueLength 4, ToString gives length 5, so the
                    // value is rejected.
                    if (value != null && value.ToString().Length > MaxValueLength)
                    {
                        // Raised even when the value is rejected, so the bound view reverts to the
                        // stored value.
                        OnPropertyChanged();
                        return;
                    }
                }

                _value = value;
                OnPropertyChanged();
                // Order: store, notify, validate, publish validity, then run the hooks.
                ValidateValue();
                OnPropertyChanged(nameof(ValueIsValid));
                ValueChanged();
                CustomValueChanged?.Invoke(value);
            }
        }

        /// <summary>
        /// An empty hook here, called after each accepted value. RadioSettingInfo overrides it but
        /// calls it from its own Value setter.
        /// </summary>
        protected virtual void ValueChanged()
        {
        }

        public int MinValueLength
        {
            get => _minValueLength;
            set
            {
                _minValueLength = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Defaults to 0 and is read only by the Value setter for string and int values.
        /// MinValueLength is not read in this class.
        /// </summary>
        public int MaxValueLength
        {
            get => _maxValueLength;
            set
            {
                _maxValueLength = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Reading this runs validation and can raise OnValidStateIsChange.
        /// </summary>
        public virtual bool ValueIsValid => ValidateValue();

        public bool Required
        {
            get => _required;
            set
            {
                _required = value;
                OnPropertyChanged();
            }
        }

        public bool Enabled
        {
            get => _enabled;
            set
            {
                _enabled = value;
                OnPropertyChanged();
            }
        }

        public InputType InputType
        {
            get => _inputType;
            set
            {
                _inputType = value;
                OnPropertyChanged();
            }
        }

        public ImeOptions ImeOptions
        {
            get => _imeOptions;
            set
            {
                _imeOptions = value;
                OnPropertyChanged();
            }
        }

        protected virtual bool ValidateValue()
        {
            // With no CustomValidation delegate, every value counts as valid.
            var valid = CustomValidation == null || CustomValidation();

            // The event fires only when validity flips. It starts false until Initialize sets it
            // to true.
            if (PreviousValidateValue != valid)
            {
                PreviousValidateValue = valid;
                OnValidStateIsChange.Invoke(this, Title);
            }

            PreviousValidateValue = valid;

            return valid;
        }

        /// <summary>
        /// Called on every validation: once directly in the Value setter, and again whenever a
        /// binding re-reads ValueIsValid after that notification.
        /// </summary>
        public Func<bool> CustomValidation { get; set; }
        public Action<T> CustomValueChanged { get; set; }
    }
}
