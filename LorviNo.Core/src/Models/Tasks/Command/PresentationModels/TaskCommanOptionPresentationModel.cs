/*
 * Presentation models for option-based task commands. The generic base keeps a list of options and
 * a raw answer string. The selectable variant turns that answer into option text. The bool variant
 * maps yes/no flags onto the first and last options and encodes them as a backend id or index
 * string. Its Initialized reverses that encoding, so Answer must be set before Initialized runs.
 */
namespace LorviNo.Core.Models.Tasks.Command.PresentationModels
{
    using System.Collections.ObjectModel;
    using System.Linq;
    using LorviNo.Core.Data.Models;
    using LorviNo.Networking.Models.Responses.Tasks.Command;

    [TaskCommandPresentationModel(CommandType.SelectableOption)]
    public class TaskCommanOptionPresentationModel : TaskCommanOptionPresentationModel<SelectableOption>
    {
        private string _answer;

        public override string Answer
        {
            get
            {
                // A checked option wins; otherwise it takes the option whose BackendId text equals
                // the stored answer, and returns null when neither exists.
                var option = Options.FirstOrDefault(o => o.IsChecked) ??
                             Options.FirstOrDefault(o => o.BackendId.ToString() == _answer);

                return option?.Text;
            }
            // Stores the raw answer here for the lookup and also passes it to the base.
            set => base.Answer = _answer = value;
        }
    }

    [TaskCommandPresentationModel(CommandType.BoolCommand)]
    public class TaskCommandBoolPresentationModel : TaskCommanOptionPresentationModel<SelectableOption>
    {
        private bool _yesSelected;

        public bool YesSelected
        {
            get => _yesSelected;
            set
            {
                if (_yesSelected == value)
                {
                    return;
                }

                _yesSelected = value;
            }
        }

        private bool _noSelected;

        public bool NoSelected
        {
            get => _noSelected;
            set
            {
                if (_noSelected == value)
                {
                    return;
                }

                _noSelected = value;
            }
        }

        private string _answer;

        public override string Answer
        {
            get
            {
                if (Options.Any())
                {
                    // Reading the answer writes the flags into the options. With a single option,
                    // First and Last are the same and NoSelected's assignment wins. Yes is checked
                    // first, so if both flags are set the first option is reported.
                    Options.First().IsChecked = YesSelected;
                    Options.Last().IsChecked = NoSelected;

                    var selectedOption = Options.FirstOrDefault(v => v.IsChecked);

                    if (selectedOption != null)
                    {
                        // Options without an id (BackendId 0) are reported by position. For
                        // example, ids 0 and 0 with No selected give "1", and ids 11 and 12 give
                        // "12".
                        return selectedOption.BackendId != 0
                            ? selectedOption.BackendId.ToString()
                            : Options.IndexOf(selectedOption).ToString();
                    }
                }
                else
                {
                    // With no options, yes encodes as "0" and no as "1"; with no choice the getter
                    // returns an empty string.
                    if (YesSelected || NoSelected)
                    {
                        return YesSelected ? "0" : "1";
                    }
                }

                return "";
            }
            set => _answer = value;
        }

        public override void Initialized()
        {
            // A missing or non-numeric stored answer leaves both flags unchanged.
            if (!int.TryParse(_answer, out var boolAnswer))
            {
                return;
            }

            if (!Options.Any())
            {
                YesSelected = boolAnswer == 0;
                NoSelected = boolAnswer == 1;
                return;
            }

            // The answer is the option's BackendId, or its index when the option has no id, as
            // the getter writes it; an id is matched first.
            var selectedOption = Options.FirstOrDefault(o => o.BackendId != 0 && o.BackendId == boolAnswer)
                                 ?? Options.ElementAtOrDefault(boolAnswer);

            if (selectedOption != null)
            {
                selectedOption.IsChecked = true;
                YesSelected = selectedOption == Options.First();
                // Only the last option maps to No, and only when it isn't also the first, so a
                // middle option checks itself without setting either flag.
                NoSelected = !YesSelected && selectedOption == Options.Last();
            }
        }
    }

    public class
        TaskCommanOptionPresentationModel<TModel> : BaseTaskCommandPresentationModel
        where TModel : SelectableOption, new()
    {
        /// <summary>
        /// Read-only in practice: the getter uses the same checked-then-id lookup, and the setter
        /// discards its value.
        /// </summary>
        public virtual TModel SelectedOption
        {
            get
            {
                return Options.FirstOrDefault(o => o.IsChecked) ??
                       Options.FirstOrDefault(o => o.BackendId.ToString() == _answer);
            }
            set { }
        }

        private string _answer;

        public override string Answer
        {
            get => _answer;
            set => _answer = value;
        }

        /// <summary>
        /// Starts empty, so lookups on it return null rather than throwing.
        /// </summary>
        public ObservableCollection<TModel> Options { get; set; } = new ObservableCollection<TModel>();
    }
}
