/*
 * Holds a text code answer, which GenerateCodeCommand can also fill, and counts it as completed
 * once the code has any non-whitespace character. CodeHint shows the promo-code hint only while no
 * code is being generated and the field is empty.
 */
using System.Windows.Input;
using Newtonsoft.Json;
using LorviNo.Core.Commands.Tasks;
using LorviNo.Core.Data.Models;
using LorviNo.Core.Interfaces;
using LorviNo.Core.Models.Tasks.Command.PresentationModels;
using LorviNo.Core.Resources;
using LorviNo.Core.Services;
using LorviNo.Models.Commands;

namespace LorviNo.Core.Models.Tasks.Command
{
    [BackendCommand(CommandType.CommandCode)]
    public class TaskCommandCode : TaskCommand<TaskCommandCodePresentationModel>, IResponseToApi
    {
        private bool _isGenerating;

        public TaskCommandCode()
        {
            OptionType = OptionType.Code;
        }

        /// <summary>
        /// Built anew from GenerateCodeCommandBuilder on every read.
        /// </summary>
        [JsonIgnore]
        public ICommand GenerateCodeCommand => new GenerateCodeCommandBuilder(this).BuildCommand();

        public string CodeHint => !IsGenerating && string.IsNullOrEmpty(Model.Code)
            ? UserInterface.Command_PromoCode
            : string.Empty;

        public string Code
        {
            get => Model.Code;
            set
            {
                Model.Code = value;
                // Whitespace-only input such as three spaces leaves the command incomplete.
                IsCompleted = !string.IsNullOrEmpty(Model.Code) && !string.IsNullOrWhiteSpace(Model.Code);
                OnPropertyChanged();
                OnPropertyChanged(nameof(CodeHint));
            }
        }

        public bool IsGenerating
        {
            get => _isGenerating;
            set
            {
                _isGenerating = value;
                OnPropertyChanged();
                // CodeHint depends on both Code and IsGenerating, so both setters raise it.
                OnPropertyChanged(nameof(CodeHint));
            }
        }

        public string Response()
        {
            return Model.Answer;
        }
    }
}
