/*
 * Bindable option that can be checked, copied from another option and linked to a command.
 * Checking it notifies bindings and fires OnSelectionChanged. For linked options that are not
 * summary options, it also publishes an update-current-path message through the shared messenger.
 */
using System;
using Newtonsoft.Json;
using LorviNo.Core.Messenging.Messages.Tasks;
using LorviNo.Core.Models.Base;

namespace LorviNo.Core.Models.Tasks
{
    /// <summary>
    /// For example for multiple choice / checkboxes command, has a boolean indicating of the option is selected
    /// </summary>
    public class SelectableOption : BindableObject
    {
        private bool _isChecked;
        private bool _inputDisabled;

        /// <summary>
        /// Event to be fired when selection changed
        /// </summary>
        public event Action OnSelectionChanged;

        public SelectableOption() { }

        public SelectableOption(string text)
        {
            Text = text;
        }

        public SelectableOption(SelectableOption option, string label = null)
        {
            BackendId = option.BackendId;
            MappingValue = option.MappingValue;
            AssignedCommandId = option.AssignedCommandId;
            IsSummaryOption = option.IsSummaryOption;
            InputDisabled = option.InputDisabled;
            // The copy keeps the source text unless a non-empty label is given, and MobileId is
            // not copied.
            Text = string.IsNullOrEmpty(label) ? option.Text : label;
            IsChecked = option.IsChecked;
            Order = option.Order;
        }

        public int BackendId { get; set; }

        public string MappingValue { get; set; }

        public int Order { get; set; }
        public int? AssignedCommandId { get; set; }
        /// <summary>
        /// Order -2 makes Json.NET write this property before the properties that keep the default
        /// order.
        /// </summary>
        [JsonProperty(Order = -2)]
        public bool IsSummaryOption { get; set; }

        public bool InputDisabled
        {
            get => _inputDisabled;
            set
            {
                _inputDisabled = value;
                OnPropertyChanged(nameof(InputDisabled));
            }
        }

        public string Text { get; set; }

        public bool IsChecked
        {
            get => _isChecked;
            set
            {
                _isChecked = value;
                OnPropertyChanged(nameof(IsChecked));                
                // The setter notifies and fires the event even when the value is unchanged, so
                // assigning true again republishes the path message.
                OnSelectionChanged?.Invoke();

                if (_isChecked)
                {
                    // Only checking publishes: unchecking, options without an AssignedCommandId
                    // and summary options send no path message.
                    if (AssignedCommandId.HasValue && !IsSummaryOption)
                    {
                        LorviNo.Core.Services.ServicesLocation.Messenger.Publish(new UpdateCurrentPathMessage(this));
                    }
                }
            }
        }

        public string MobileId { get; set; }
    }
}
