/*
 * Returns the mock regions as an already-completed task, so callers can await them like
 * asynchronous data.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

using LorviNo.Core.Models.Tasks;

namespace LorviNo.Core.Services.Tasks
{
    public class RegionsService : IRegionsService
    {
        public Task<List<Region>> GetAllRegions()
        {
            return Task.FromResult(RegionsMock.MockRegions().ToList());
        }
    }
}
