/*
 * Two HttpClient message handlers. AuthClientHandler reads the saved token and language from
 * Settings on every request, adds them as headers and passes the request on. A changed token
 * therefore applies to the next request without rebuilding the client.
 * HttpClientDiagnosticsHandler writes the method and address before the send, and the status code
 * after it.
 */
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading;
using System.Threading.Tasks;
using LorviNo.Networking.Helpers;

namespace LorviNo.Networking.Handlers
{
    /// <summary>
    /// Sends the saved token, and the chosen language, with every request.
    /// </summary>
    public class AuthClientHandler : DelegatingHandler
    {
        /// <summary>
        /// With no inner handler given, a plain HttpClientHandler sends the request over the
        /// network.
        /// </summary>
        public AuthClientHandler()
            : base(new HttpClientHandler())
        {
        }

        public AuthClientHandler(HttpMessageHandler innerHandler)
            : base(innerHandler)
        {
        }

        protected override Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
        {
            var authorization = Settings.Authorization;
            if (!string.IsNullOrEmpty(authorization?.AccessToken))
            {
                // A missing TokenType falls back to Bearer, giving a header of the form
                // Authorization: Bearer followed by the token.
                request.Headers.Authorization = new AuthenticationHeaderValue(authorization.TokenType ?? "Bearer", authorization.AccessToken);
            }

            var languageCode = Settings.Language?.LanguageCode;
            // An Accept-Language the request already carries is kept. Underscores become hyphens,
            // so en_US is sent as en-US, the header's tag format.
            if (!string.IsNullOrEmpty(languageCode) && request.Headers.AcceptLanguage.Count == 0)
            {
                request.Headers.AcceptLanguage.ParseAdd(languageCode.Replace("_", "-"));
            }

            return base.SendAsync(request, cancellationToken);
        }
    }

    /// <summary>
    /// Writes each request and the status of its answer to the debug output.
    /// </summary>
    public class HttpClientDiagnosticsHandler : DelegatingHandler
    {
        public HttpClientDiagnosticsHandler()
            : base(new HttpClientHandler())
        {
        }

        protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
        {
            System.Diagnostics.Debug.WriteLine($"{request.Method} {request.RequestUri}");
            // If the send throws, the status line is never written.
            var response = await base.SendAsync(request, cancellationToken);
            System.Diagnostics.Debug.WriteLine($"{request.Method} {request.RequestUri}: {(int) response.StatusCode}");
            return response;
        }
    }
}
