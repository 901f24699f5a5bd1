/*
 * Declares Refit endpoints that return raw HttpContent for the caller to read: two product exports
 * keyed by a command id, and a file under /api/.
 */
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Refit;
using LorviNo.Networking.Configuration.ApiAttributes;

namespace LorviNo.Networking.ApiInterfaces
{
    [AuthApiDefinition]
    public interface IFilesApi
    {
        [Get("/api/tasks/productsDatabase/{commandId}")]
        Task<HttpContent> GetProducts(int commandId, CancellationToken cancellationToken = default);

        [Get("/api/tasks/productsList/{commandId}")]
        Task<HttpContent> GetProductsList(int commandId, CancellationToken cancellationToken = default);

        /// <summary>
        /// Refit URL-encodes the value of a plain {path} placeholder, slashes included.
        /// </summary>
        [Get("/api/{path}")]
        Task<HttpContent> GetFile(string path, CancellationToken cancellationToken = default);
    }
}
