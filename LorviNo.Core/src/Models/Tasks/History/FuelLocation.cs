/*
 * Plain data holder for a location shown in fuel task history. It carries identity and group, an
 * address, decimal coordinates with a whole-number radius, parse flags, assigned agent ids, and
 * contact and avatar details.
 */
using System.Collections.Generic;

using LorviNo.Core.Models.Tasks.History;

namespace LorviNo.Core.Models.Tasks.History
{
    public class FuelLocation
    {
        public string BorderColor { get; set; }
		
        public string Name { get; set; }
        
        public int LocationGroupId { get; set; }
        
        public int Id { get; set; }

        public int InternalId { get; set; }
        
        public string Address { get; set; }
        
        /// <summary>
        /// The radius is an integer here, unlike the task Geolocation type.
        /// </summary>
        public decimal Lng { get; set; }
        
        public decimal Lat { get; set; }
        
        public long Radius { get; set; }
        
        public string LocationGroupName { get; set; }

        public bool IsDisabledToDelete { get; set; }

        public bool IsParsed { get; set; }

        public bool HasParsedResults { get; set; }

        /// <summary>
        /// No initializer creates this list, so it stays null until assigned.
        /// </summary>
        public List<long> AssignedAgents { get; set; }

        public string ContactEmail { get; set; }

        public string AvatarUrl { get; set; }
    }
}
