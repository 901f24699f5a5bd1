/*
 * Net promoter score step built on the rate step. Its text is always visible, and its API response
 * is the selected rate's backend id as a string, or null when no rate is selected.
 */
using Newtonsoft.Json;
using LorviNo.Core.Data.Models;
using LorviNo.Core.Models.Tasks.Command.PresentationModels;
using LorviNo.Models.Commands;
using static LorviNo.Core.Models.Tasks.OptionType;

namespace LorviNo.Core.Models.Tasks.Command
{
    [BackendCommand(CommandType.TaskSubCommandNps)]
    public class TaskCommandNps : TaskCommandRate<TaskCommandNpsPresentationModel>, IResponseToApi
    {
        public TaskCommandNps()
        {
            OptionType = Nps;
        }

        public override bool TextVisibility => true;

        public string Response()
        {
            RateSelectableOption item = SelectedRate;
            return item == null ? null : $"{item.BackendId}";
        }
    }
}
