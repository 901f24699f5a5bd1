/*
 * Quantity model with a string quantity and unit plus linked command ids. It sets CommandType to
 * Count but carries no ApiTaskCommandType attribute.
 */
using Newtonsoft.Json;
using LorviNo.Core.Data.Models;

namespace LorviNo.Networking.Models.Responses.Tasks.Command
{
    public class ApiTaskCommandQuantity : ApiTaskCommand
    {
        public ApiTaskCommandQuantity()
        {
            CommandType = CommandType.Count;
        }

        public string Quantity { get; set; }
        public string Unit { get; set; }
        public int CommandQuantityId { get; set; }
        public int CommandPriceId { get; set; }
        public bool IsUnitPrice { get; set; }
    }
}
