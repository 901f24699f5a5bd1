/*
 * Bindable entry of an item list that tracks a scanned value and a completion flag and turns them
 * into display texts. Value drives the scan-state text and flag, while IsCompleted drives the
 * subtitle. Custom texts, when non-empty, override the default resource strings in both.
 */
using System.Collections.Generic;
using LorviNo.Core.Models.Base;
using LorviNo.Core.Models.Tasks.Command;
using LorviNo.Core.Resources;

namespace LorviNo.Core.Models.Tasks
{
    public class ItemsListItem : BindableObject
    {
        private string _value;
        private string _name;
        private bool _isCompleted;
        private string _subtitle = UserInterface.TaskInfoButton_FindAndFill;

        public bool FoundInDatabase { get; set; } = true;

        public string Name
        {
            get => _name;
            set
            {
                _name = value;
                OnPropertyChanged(nameof(Name));
            }
        }

        public string Value
        {
            get => _value;
            set
            {
                _value = value;
                OnPropertyChanged(nameof(Value));
                // IsScannedText and IsScanned are both computed from Value, so they are notified
                // here; this setter raises notifications even when the value is unchanged.
                OnPropertyChanged(nameof(IsScannedText));
                OnPropertyChanged(nameof(IsScanned));
            }
        }

        /// <summary>
        /// With a value of 7 and no custom scanned text, this yields the scanned resource text
        /// followed by [7]. With an empty value it yields the custom not-scanned text, or the
        /// find-and-scan text if none is set.
        /// </summary>
        public string IsScannedText
            => !string.IsNullOrEmpty(Value)
                ? !string.IsNullOrEmpty(CustomScannedText)
                    ? CustomScannedText
                    : $"{UserInterface.TaskInfoButton_Scanned} [{Value}]"
                : !string.IsNullOrEmpty(CustomNotScannedText)
                    ? CustomNotScannedText
                    : UserInterface.TaskInfoButton_FindAndScan;


        public string CustomNotScannedText { get; set; }
        public string CustomScannedText { get; set; }

        public string Subtitle
        {
            // Keyed on IsCompleted rather than Value, so an item can be scanned yet still show the
            // not-completed subtitle.
            get => !IsCompleted
                ? !string.IsNullOrEmpty(CustomNotScannedText)
                    ? CustomNotScannedText
                    : UserInterface.TaskInfoButton_FindAndFill
                : !string.IsNullOrEmpty(CustomScannedText)
                    ? CustomScannedText
                    : UserInterface.TaskInfoButton_FoundedAndFilled;
        }

        public bool IsScanned => !string.IsNullOrEmpty(Value);

        public bool IsCode { get; set; }

        public bool IsCompleted
        {
            get => _isCompleted;
            set
            {
                _isCompleted = value;
                OnPropertyChanged(nameof(IsCompleted));
                OnPropertyChanged(nameof(Subtitle));
            }
        }

        public string Location { get; set; }

        /// <summary>
        /// Use to check if the selected product has been scanned correctly
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// Use to check if the product is new and needs to be added to the local database
        /// </summary>
        public bool IsNew { get; set; }

        public bool AddName { get; set; }

        /// <summary>
        /// A name is shown only when one is set and AddName is false.
        /// </summary>
        public bool ShowName => !string.IsNullOrEmpty(Name) && !AddName;

        public List<TaskCommand> Tasks { get; set; }
    }
}
