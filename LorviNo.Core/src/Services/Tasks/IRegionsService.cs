/*
 * Fetches the list of regions asynchronously and returns it directly, not wrapped in a Response.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using LorviNo.Core.Models.Tasks;

namespace LorviNo.Core.Services.Tasks
{
    public interface IRegionsService
    {
        Task<List<Region>> GetAllRegions();
    }
}
