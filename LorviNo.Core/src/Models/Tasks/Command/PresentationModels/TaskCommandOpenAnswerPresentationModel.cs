/*
 * Presentation model for open-answer commands, carrying a hint and a validation type.
 */
using System.Collections.Generic;
using LorviNo.Core.Data.Models;
using static LorviNo.Networking.Models.Responses.Tasks.Command.ApiTaskCommandOpenAnswer;

namespace LorviNo.Core.Models.Tasks.Command.PresentationModels
{
    [TaskCommandPresentationModel(CommandType.Open)]
    public class TaskCommandOpenAnswerPresentationModel : BaseTaskCommandPresentationModel
    {
        public string Hint { get; set; }
        public OpenAnswerValidationType ValidationType { get; set; }


        /// <summary>
        /// Only the Hint key is read; when it is absent the current Hint is kept, and
        /// ValidationType is not touched here.
        /// </summary>
        public override void Parse(Dictionary<string, string> dictionary)
        {
            var hintValue = dictionary.TryGetValue("Hint", out string hint);
            if (hintValue)
            {
                Hint = hint;
            }
        }
    }
}
