/*
 * Reads values for an RTR command. It returns fuel readings for a given list of FuelItem, or price
 * readings for an RTRType, each as its own result model.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using LorviNo.Core.Data.Models;
using LorviNo.Core.Models.Rtr;
using LorviNo.Core.Models.Tasks.Command;
using LorviNo.Networking.Models.Responses.Tasks.Command;

namespace LorviNo.Core.Services.Rtr
{
    public interface IRtrReaderService
    {
        Task<RtrFuelResultModel> GetRtrReadValues(List<FuelItem> gasolines, TaskCommandRtr command);

        Task<RtrPriceResultModel> GetRtrPriceReadValues(RTRType rtrType,
            TaskCommandRtr command);
    }
}
