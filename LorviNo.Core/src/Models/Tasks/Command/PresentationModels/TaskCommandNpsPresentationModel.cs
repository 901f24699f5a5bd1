/*
 * Presentation model for NPS rating commands, reusing the rating model but keeping the options it
 * already has instead of rebuilding them.
 */
using System.Linq;
using LorviNo.Core.Data.Models;

namespace LorviNo.Core.Models.Tasks.Command.PresentationModels
{
    [TaskCommandPresentationModel(CommandType.NPS_Rating)]
    public class TaskCommandNpsPresentationModel : TaskCommandRatePresentationModel
    {
        public override void Initialized()
        {
            // With no options nothing is renumbered and AvailableCount keeps its current value.
            if(Options == null || !Options.Any())
            {
                return;
            }

            AvailableCount = Options.Count;

            // Buttons are numbered from 1: with 11 options the labels and positions run 1 to 11
            // and every MaxRating is 11.
            var number = 1;
            foreach(var option in Options)
            {
                option.ButtonText = number.ToString();
                option.Position = number++;
                option.MaxRating = AvailableCount;
                option.RateType = Command.RateType.Default;
            }
        }
    }
}
