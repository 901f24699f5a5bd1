/*
 * Data holder for an RTR command: the allowed fuel price range, an editable flag, the location's
 * fuel items, a price and the RTR variant, with no logic of its own.
 */
namespace LorviNo.Core.Models.Tasks.Command.PresentationModels
{
    using System.Collections.Generic;
    using LorviNo.Core.Data.Models;
    using LorviNo.Networking.Models.Responses.Tasks.Command;

    [TaskCommandPresentationModel(CommandType.RTR)]
    public class TaskCommandRtrPresetationModel : BaseTaskCommandPresentationModel
    {
        public double MinFuelPrice { get; set; }
        public double MaxFuelPrice { get; set; }

        public bool IsRTREditable { get; set; }

        public List<FuelItem> LocationFuels { get; set; }

        public float Price { get; set; }
        public RTRType RtrType { get; set; }
    }
}
