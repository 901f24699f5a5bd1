/*
 * Refit contract, marked as an authenticated API, that reads the app whitelist as a list of
 * strings and adds one package name to it.
 */
using System.Collections.Generic;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Refit;
using LorviNo.Networking.Configuration;
using LorviNo.Networking.Configuration.ApiAttributes;

namespace LorviNo.Networking.ApiInterfaces
{
    [HeadersAttribute("authorization-scheme: Bearer")]
    [AuthenticatedApiDefinition]
    public interface IMobileAppApi
    {
        [Get("/user/apps/whitelist")]
        Task<List<string>> GetAppsWhiteList(CancellationToken cancellationToken = default);

        /// <summary>
        /// The package name goes into the URL path as a route segment, not into a request body.
        /// </summary>
        [Post("/user/apps/whitelist/{packageName}")]
        Task AddAppToWhiteList(string packageName, CancellationToken cancellationToken = default);
    }
}
