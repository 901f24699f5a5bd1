using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Net;
using System.Net.Http;
using System.Reflection;
using System.Threading.Tasks;
using Refit;
using Refit.Insane.PowerPack.Retry;
using LorviNo.Core.Configuration.Modules;
using LorviNo.Networking.ApiInterfaces;
using LorviNo.Networking.Configuration.ApiAttributes;
using LorviNo.Networking.Helpers;
using LorviNo.Networking.Models.Responses;

namespace LorviNo.Networking.Configuration
{
    /// <summary>
    /// Runs the Refit calls of an API interface against the address, handler and timeout that its
    /// ApiDefinition attribute names, and wraps the result in a Response. Errors of the server come
    /// to the caller as Refit's ApiException; a network failure is tried again as many times as the
    /// method's RefitRetry attribute allows. A signed-in user's call that the server refuses as
    /// unauthorized ends the session through the given callback. Bodies are read and written by
    /// Json.NET, as the models' attributes ask.
    /// </summary>
    public class RefitRestService : IRestService
    {
        private const int DefaultRetryCount = 2;

        private readonly Func<Task> _onSessionEnded;
        private readonly Dictionary<Type, RefitSettings> _settings = new Dictionary<Type, RefitSettings>();

        public RefitRestService(Func<Task> onSessionEnded)
        {
            _onSessionEnded = onSessionEnded;
        }

        public void RegisterSettingsFor<TApi>(RefitSettings settings)
        {
            _settings[typeof(TApi)] = settings;
        }

        public async Task<Response<TResult>> Execute<TApi, TResult>(Expression<Func<TApi, Task<TResult>>> executeApiMethod)
        {
            var call = executeApiMethod.Compile();
            var result = await Run<TApi, TResult>(executeApiMethod, api => call(api));
            return new Response<TResult>(result);
        }

        public async Task<Response> Execute<TApi>(Expression<Func<TApi, Task>> executeApiMethod)
        {
            var call = executeApiMethod.Compile();
            await Run<TApi, bool>(executeApiMethod, async api =>
            {
                await call(api);
                return true;
            });
            return new Response();
        }

        private async Task<TResult> Run<TApi, TResult>(LambdaExpression expression, Func<TApi, Task<TResult>> call)
        {
            var method = (expression.Body as MethodCallExpression)?.Method;
            var retryCount = method?.GetCustomAttribute<RefitRetryAttribute>()?.RetryCount ?? DefaultRetryCount;
            for (var attempt = 0; ; attempt++)
            {
                try
                {
                    return await call(CreateApi<TApi>());
                }
                catch (ApiException exception) when (exception.StatusCode == HttpStatusCode.Unauthorized
                                                     && typeof(TApi) != typeof(IAuthenticationApi)
                                                     && Settings.Authorization != null)
                {
                    await _onSessionEnded();
                    throw;
                }
                catch (HttpRequestException) when (attempt < retryCount)
                {
                }
            }
        }

        private TApi CreateApi<TApi>()
        {
            var definition = typeof(TApi).GetCustomAttribute<ApiDefinitionAttribute>()
                             ?? new AuthApiDefinitionAttribute();
            var handler = (HttpMessageHandler) Activator.CreateInstance(definition.HttpClientHandlerType);
            var client = new HttpClient(handler)
            {
                BaseAddress = new Uri(definition.BaseUri),
                Timeout = (definition as AuthApiDefinitionAttribute)?.ApiTimeout ?? definition.ApiTimeout
            };
            return RestService.For<TApi>(client, _settings.TryGetValue(typeof(TApi), out var settings)
                ? settings
                : new RefitSettings(new NewtonsoftJsonContentSerializer()));
        }
    }
}
