/*
 * Fetches the address records that match a TerytRequestModel asynchronously. The list comes
 * wrapped in a Response, and the call accepts an optional cancellation token.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using LorviNo.Networking.ApiInterfaces;
using LorviNo.Networking.Models.Responses;

namespace LorviNo.Core.Services.Addresses
{
    public interface IAddressesRepository
    {
        Task<Response<IList<PresentationModelTeryt>>> GetAddresses(TerytRequestModel requestModel,
            CancellationToken token = default);
    }
}
