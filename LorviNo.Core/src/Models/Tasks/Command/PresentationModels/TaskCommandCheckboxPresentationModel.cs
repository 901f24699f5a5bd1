/*
 * Presentation model for checkbox commands that turns the set of checked options into a
 * comma-separated answer and back. Initialized reads the stored answer and checks the matching
 * options, while Answer is recomputed from the checked flags on every read.
 */
using System;
using System.Linq;
using Newtonsoft.Json;
using LorviNo.Core.Data.Models;
using System.Text;

namespace LorviNo.Core.Models.Tasks.Command.PresentationModels
{
    [TaskCommandPresentationModel(CommandType.Checkbox)]
    public class TaskCommandCheckboxPresentationModel : TaskCommanOptionPresentationModel<SelectableOption>
    {
        private string _answer;
        
        public override string Answer
        {
            get => Response();
            set => base.Answer = _answer = value;
        }
        
        public override void Initialized()
        {
            if (_answer is null)
                return;
            
            // Each comma-separated part is either an option index or a BackendId; parts that are
            // not integers are skipped.
            var answer = _answer.Split(',').ToList();

            foreach (string response in answer)
            {
                if (int.TryParse(response, out int backendId))
                {
                    // Values below 100 are zero-based indexes into Options and are ignored if out
                    // of range; for example "0,2" checks the first and third options.
                    if (backendId < 100)
                    {
                        if(backendId >= 0 && backendId < Options.Count)
                        {
                            var option = Options[backendId];
                            if (option != null)
                            {
                                option.IsChecked = true;
                            }
                        }
                        continue;
                    }

                    // Values of 100 or more are matched against BackendId; an unmatched id checks
                    // nothing.
                    var selectedOption = Options.FirstOrDefault(o => o.BackendId == backendId);
                    if (selectedOption != null)
                    {
                        selectedOption.IsChecked = true;
                    }
                }
            }
        }

        private string Response()
        {
            var result = new StringBuilder();

            var checkedItems = Options.Where(o => o.IsChecked).ToList();

            // When every checked option has BackendId 0, indexes are written instead of ids, in
            // the form Initialized accepts; checking options 0 and 2 gives "0,2". With nothing
            // checked, All is true and the result is empty.
            if (checkedItems.All(o => o.BackendId == 0))
            {
                foreach (var selectableOption in checkedItems)
                {
                    var index = Options.IndexOf(selectableOption);
                    result.Append(index.ToString());
                    if (selectableOption != checkedItems.Last())
                    {
                        result.Append(",");
                    }
                }
                return result.ToString();
            }
            
            // Otherwise BackendIds are written, so ids 105 and 230 give "105,230".
            foreach (var selectableOption in checkedItems)
            {
                result.Append(selectableOption.BackendId.ToString());
                    
                if (selectableOption != checkedItems.Last())
                {
                    result.Append(",");
                }
            }

            return result.ToString();
        }
    }
}
