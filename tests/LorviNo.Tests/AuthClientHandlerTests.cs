using System.Net;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using LorviNo.Networking.Handlers;
using LorviNo.Networking.Helpers;
using LorviNo.Networking.Models.Responses.Authentication;
using Xunit;

namespace LorviNo.Tests
{
    [Collection("Saved settings")]
    public class AuthClientHandlerTests
    {
        private class RecordingHandler : HttpMessageHandler
        {
            public HttpRequestMessage Request { get; private set; }

            protected override Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
            {
                Request = request;
                return Task.FromResult(new HttpResponseMessage(HttpStatusCode.OK));
            }
        }

        [Fact]
        public async Task SendsTheSavedTokenAndNoneWithoutLogin()
        {
            var recorder = new RecordingHandler();
            var client = new HttpClient(new AuthClientHandler(recorder));

            Settings.Authorization = new AuthData { AccessToken = "saved-token", TokenType = "Bearer" };
            await client.GetAsync("http://127.0.0.1/api/tasks");
            Assert.Equal("Bearer saved-token", recorder.Request.Headers.Authorization?.ToString());

            Settings.Authorization = null;
            await client.GetAsync("http://127.0.0.1/api/tasks");
            Assert.Null(recorder.Request.Headers.Authorization);
        }
    }
}
