/*
 * Reads a server-held list of app package names and adds to it through Refit; the list is fetched
 * whole, and packages are added one at a time.
 */
using System.Collections.Generic;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Refit;
using LorviNo.Networking.Configuration.ApiAttributes;

namespace LorviNo.Networking.ApiInterfaces
{
    [AuthApiDefinition]
    public interface IMobileAppApi
    {
        [Get("/api/mobileApp")]
        Task<List<string>> GetAppsWhiteList(CancellationToken cancellationToken = default);

        /// <summary>
        /// The package name is sent in the query string, not the body.
        /// </summary>
        [Post("/api/mobileApp?app={packageName}")]
        Task AddAppToWhiteList(string packageName, CancellationToken cancellationToken = default);
    }
}
