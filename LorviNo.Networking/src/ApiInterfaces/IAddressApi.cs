/*
 * Refit contract with one GET call that sends a TerytRequestModel and returns a
 * TerytResponseModel, under the AuthApiDefinition base address, handler and timeout.
 */
using System.Threading;
using System.Threading.Tasks;
using Refit;
using LorviNo.Networking.Configuration.ApiAttributes;
using LorviNo.Networking.Models;

namespace LorviNo.Networking.ApiInterfaces
{
    [AuthApiDefinition]
    public interface IAddressApi
    {
        [Get("/api/addresses/getAddresses")]
        Task<TerytResponseModel> GetAddress(TerytRequestModel address, CancellationToken cancellationToken = new CancellationToken());

    }
}
