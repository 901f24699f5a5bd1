/*
 * Presentation model shared by radio, visualization and dynamic radio commands, where the answer
 * is the BackendId of the first checked option as text.
 */
using System.Linq;
using LorviNo.Core.Data.Models;

namespace LorviNo.Core.Models.Tasks.Command.PresentationModels
{
    [TaskCommandPresentationModel(CommandType.Radio, CommandType.Visualization, CommandType.DynamicRadio)]
    public class TaskCommandRadioPresentationModel : TaskCommanOptionPresentationModel
    {
        private string _answer;
        
        public override string Answer
        {
            // Null when Options is null or nothing is checked.
            get => Options?.FirstOrDefault(v => v.IsChecked)?.BackendId.ToString();
            set => base.Answer = _answer = value;
        }

        public override void Initialized()
        {
            base.Initialized();
            // A stored answer such as "17" checks the option with BackendId 17; non-numeric or
            // unmatched answers check nothing.
            if (!int.TryParse(_answer, out int radioId))
            {
                return;
            }
            
            var count = Options.FirstOrDefault(r => r.BackendId == radioId);
            
            if (count is null)
                return;
            
            count.IsChecked = true;
        }
    }
}
