/*
 * Refit contract for authenticated downloads that hand back the raw HttpContent without parsing
 * it, so callers read the body themselves. Two calls fetch product data for a command id from
 * different routes, and one fetches any relative path.
 */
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
    public interface IFilesApi
    {
        [Get("/full/controller/products.ashx?commandId={commandId}")]
        Task<HttpContent> GetProducts(int commandId, CancellationToken cancellationToken = default);

        [Get("/products/?commandId={commandId}")]
        Task<HttpContent> GetProductsList(int commandId, CancellationToken cancellationToken = default);

        [Get("/{path}")]
        Task<HttpContent> GetFile(string path, CancellationToken cancellationToken = default);
    }
}
