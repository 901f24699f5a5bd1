/*
 * Bindable product entry whose subtitle follows its completion state: the find-and-fill label
 * while open, the found-and-filled label once IsCompleted is true. It also holds the quantity,
 * type flags, a value and attached files.
 */
using System.Collections.Generic;
using LorviNo.Core.Models.Base;
using LorviNo.Core.Models.Tasks.Command;
using LorviNo.Core.Resources;
using LorviNo.Models.Commands;


namespace LorviNo.Core.Models.Tasks
{
    public class ProductData : BindableObject
    {
        private string _subtitle = UserInterface.TaskInfoButton_FindAndFill;

        private bool _isCompleted;


        public string ProductName { get; set; }

        public int Id { get; set; }

        public int HowMuch { get; set; }

        public string Subtitle
        {
            get => _subtitle;
            private set
            {
                _subtitle = value;
                OnPropertyChanged(nameof(Subtitle));
            }
        }


        public bool IsCompleted
        {
            get => _isCompleted;
            set
            {
                _isCompleted = value;
                // Subtitle can be changed only through this setter, which keeps the subtitle in
                // step with the completion state.
                Subtitle = value ? UserInterface.TaskInfoButton_FoundedAndFilled : UserInterface.TaskInfoButton_FindAndFill;
                OnPropertyChanged(nameof(IsCompleted));
            }
        }

        /// <summary>
        /// Always false for this type.
        /// </summary>
        public bool IsScanned => false;

        /// <summary>
        /// The list reference cannot be replaced, but the caller adds files into it.
        /// </summary>
        public IList<File> Files { get; } = new List<File>();

        public EanAdditionalParameterType Type { get; set; }
        public bool Needed { get; set; }
        public bool Obligatory { get; set; }
        public string Value { get; set; }
    }
}
