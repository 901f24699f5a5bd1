/*
 * Bundles a list of fuel items, a TaskCommandRtr and an RTRType into one object so they can be
 * passed together.
 */
using System.Collections.Generic;
using LorviNo.Core.Data.Models;
using LorviNo.Core.Models.Tasks.Command;
using LorviNo.Networking.Models.Responses.Tasks.Command;

namespace LorviNo.Core.Models.Rtr
{
    public class RtrViewModelNavigation
    {
        public List<FuelItem> Fuels { get; set; }
        public TaskCommandRtr Command { get; set; }
        public RTRType RtrType { get; set; }
    }
}
