/*
 * A radio question that shows only the options whose MappingValue equals the name of the location
 * selected on the containing task. If no options match, the command is marked completed when
 * displayed.
 */
using System.Linq;
using LorviNo.Core.Data.Models;
using MvvmCross.ViewModels;

namespace LorviNo.Core.Models.Tasks.Command
{
    [BackendCommand(CommandType.CommandDynamicRadio)]
    public class TaskCommandDynamicRadio : TaskCommandRadio
    {
        private string _selectedMappingValue;

        public TaskCommandDynamicRadio()
        {
            OptionType = OptionType.TaskCommandDynamicRadio;
        }

        public string SelectedMappingValue
        {
            get => _selectedMappingValue;
            set
            {
                _selectedMappingValue = value;
                OnPropertyChanged();
                // VisibleOptions is filtered by this value, so it is refreshed with it.
                OnPropertyChanged(nameof(VisibleOptions));
            }
        }

        public override void OnCommandDisplayed()
        {
            base.OnCommandDisplayed();

            // The containing task is held through a weak reference; if it is gone, the mapping
            // value stays as it was.
            if (ContainingTask.TryGetTarget(out var taskModelLight))
            {
                SelectedMappingValue = taskModelLight.SelectedLocation?.Name ?? string.Empty;
            }

            if (!VisibleOptions.Any())
            {
                IsCompleted = true;
            }
        }

        /// <summary>
        /// A new filtered collection is built on every read.
        /// </summary>
        public MvxObservableCollection<SelectableOption> VisibleOptions => new MvxObservableCollection<SelectableOption>(Options.Where(o => o.MappingValue == SelectedMappingValue));
    }
}
