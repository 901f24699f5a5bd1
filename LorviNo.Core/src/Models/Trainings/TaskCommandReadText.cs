/*
 * A read-text training part that marks itself completed shortly after it is expanded, unless input
 * is disabled. It exposes its text with dynamic values mapped in, and its answer is the completion
 * flag as a string.
 */
using System.Threading.Tasks;
using LorviNo.Core.Data.Models;
using LorviNo.Core.Models.Tasks;
using LorviNo.Core.Models.Tasks.Command;
using LorviNo.Core.Models.Tasks.Command.PresentationModels;
using LorviNo.Models.Commands;

namespace LorviNo.Core.Models.Trainings
{
    [BackendCommand(CommandType.ReadText)]
    public class TaskCommandReadText : TrainingPart<TaskCommandReadTextPresentationModel>, IReadOnlyCommand
    {
        public TaskCommandReadText()
        {
            OptionType = OptionType.ReadText;
        }

        public string Answer => IsCompleted.ToString();

        /// <summary>
        /// Because the method is async void, the 200 ms delay runs fire-and-forget and IsCompleted
        /// changes after OnExpanded has already returned.
        /// </summary>
        protected override async void OnExpanded()
        {
            base.OnExpanded();
            await Task.Delay(200);
            IsCompleted = InputDisabled is false;
        }        

        public override string Text
        {
            // Dynamic values are mapped on every read, while the setter stores the raw text in the
            // model.
            get => MapDynamicValues(Model.Text);
            set => Model.Text = value;
        }

        public bool HasText => string.IsNullOrEmpty(Text) is false;
    }
}
