/*
 * One row of an EAN list: the product, the EAN it expects, and what was scanned for it. Scanned
 * state comes only from ScannedEanText, whose setter notifies IsScanned and IsScannedText. Each
 * row can carry its own extra task commands and extra parameters.
 */
using System.Collections.Generic;
using MvvmCross.ViewModels;
using LorviNo.Core.Extensions.DotNet;
using LorviNo.Core.Models.Base;
using LorviNo.Core.Models.Tasks.Command;
using LorviNo.Core.Resources;


namespace LorviNo.Core.Models.Tasks
{
    public class EanListItem : BindableObject
    {
        private MvxObservableCollection<TaskCommand> _additionalTasks = new MvxObservableCollection<TaskCommand>();

        private string _scannedEanText;

        public int BackendId { get; set; }

        public string ProductName { get; set; }

        /// <summary>
        /// When a code was scanned, this shows "&lt;scanned label&gt; [the scanned code]".
        /// Otherwise it shows the find-and-scan label.
        /// </summary>
        public string IsScannedText
        {
            get
            {
                if (!string.IsNullOrEmpty(ScannedEanText))
                {
                    return $"{UserInterface.TaskInfoButton_Scanned} [{ScannedEanText}]";
                }

                return UserInterface.TaskInfoButton_FindAndScan;
            }
        }

        public bool IsScanned => !string.IsNullOrEmpty(ScannedEanText);

        public MvxObservableCollection<TaskCommand> AdditionalTasks
        {
            get => _additionalTasks;
            set
            {
                _additionalTasks = value;
                OnPropertyChanged(nameof(AdditionalTasks));
            }
        }

        public List<EanAdditionalParameter> AdditionalParameters { get; set; } = new List<EanAdditionalParameter>();

        public string ScannedEanText
        {
            get => _scannedEanText;
            set
            {
                _scannedEanText = value;
                // The derived properties are announced rather than ScannedEanText itself, because
                // the views bind to them.
                OnPropertyChanged(nameof(IsScanned));
                OnPropertyChanged(nameof(IsScannedText));
            }
        }

        public string MobileId { get; set; }

        public bool IsAdditionalDataNeeded { get; set; }

        public string Ean { get; set; }

        public int ProductId { get; set; }

        public bool HasYesNoQuestion { get; set; }

        /// <summary>
        /// Defaults to true, so an item counts as found unless something clears the flag.
        /// </summary>
        public bool FoundInDatabase { get; set; } = true;
    }
}
