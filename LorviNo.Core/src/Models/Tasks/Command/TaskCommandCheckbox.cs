/*
 * Tracks a multiple-choice checkbox question: each option's selection event runs
 * OptionCheckedCommand, which marks the command completed when SelectedOption is set. On
 * completion it publishes the number of checked options as an integer message, which
 * TaskCommandDuplicate can take as its item count.
 */
using System.Linq;
using System.Windows.Input;
using MvvmCross.Commands;
using Newtonsoft.Json;
using LorviNo.Core.Data.Models;
using LorviNo.Core.Messenging.Messages.Tasks;
using LorviNo.Core.Models.Tasks.Command.PresentationModels;
using LorviNo.Core.Services;
using LorviNo.Models.Commands;

namespace LorviNo.Core.Models.Tasks.Command
{
    [BackendCommand(CommandType.CommandCheckboxMultipleValue)]
    public class TaskCommandCheckbox : TaskCommandOptions<TaskCommandCheckboxPresentationModel, SelectableOption>, IResponseToApi
    {
        public TaskCommandCheckbox()
        {
            OptionType = OptionType.Checkbox;
        }

        public override void InitBase(TaskCommandCheckboxPresentationModel model)
        {
            base.InitBase(model);

            foreach (var option in Options)
            {
                // These handlers are removed again in OnDispose so the options stop calling into a
                // disposed command.
                option.OnSelectionChanged += Option_OnSelectionChanged;
            }
        }

        private void Option_OnSelectionChanged()
        {
            OptionCheckedCommand.Execute(null);
        }

        /// <summary>
        /// A new command object is built on every read.
        /// </summary>
        [JsonIgnore]
        public ICommand OptionCheckedCommand => new MvxCommand(() =>
        {
            IsCompleted = SelectedOption != null;
        });

        protected override void OnDispose()
        {
            foreach (SelectableOption option in Options)
            {
                option.OnSelectionChanged -= Option_OnSelectionChanged;
            }

            base.OnDispose();
        }

        public string Response()
        {
            return Model.Answer;
        }

        protected override void SendCompletedMessage()
        {
            // Counts checked options in the model; for example, three ticked out of five publishes
            // 3. Nothing is published while input is disabled.
            var numberOfSelectedCheckboxes = Model.Options.Count(o => o.IsChecked);

            if (!InputDisabled)
                ServicesLocation.Messenger.Publish(new CommandCompletedMessage<int>(this) { Answer = numberOfSelectedCheckboxes, CommandId = CommandId, CommandType = this.OptionType});
        }
    }
}
