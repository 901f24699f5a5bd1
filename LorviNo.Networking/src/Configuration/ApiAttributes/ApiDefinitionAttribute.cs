/*
 * Attributes that bind an API interface to a base address, a request timeout and an HttpClient
 * handler type. Every public constructor of ApiDefinitionAttribute chains down to the private one,
 * which sets the timeout first. The base-URI constructors then set the diagnostics handler, and
 * the overloads that take a handler type overwrite it with the given type afterwards.
 */
using System;

namespace LorviNo.Networking.Configuration.ApiAttributes
{
    public class AuthApiDefinitionAttribute : ApiDefinitionAttribute
    {
        /// <summary>
        /// Uses ApiConfiguration.ApiUrl with AuthClientHandler, taking the base constructor that
        /// has no timeout argument.
        /// </summary>
        public AuthApiDefinitionAttribute()
            : base(ApiConfiguration.ApiUrl, typeof(Handlers.AuthClientHandler))
        {
            ApiTimeout = TimeSpan.FromMinutes(2);
        }

        public TimeSpan ApiTimeout { get;}
    }

    public class ApiDefinitionAttribute : Attribute
    {
        /// <summary>
        /// Used when no timeout is passed, so ApiTimeout becomes 5 seconds.
        /// </summary>
        private const int DefaultTimeoutInSeconds = 5;

        public ApiDefinitionAttribute(string baseUri)
            :this(DefaultTimeoutInSeconds)
        {
            BaseUri = baseUri;
            HttpClientHandlerType = typeof(Handlers.HttpClientDiagnosticsHandler);
        }

        public ApiDefinitionAttribute(string baseUri, int apiTimoutInSeconds) 
            : this (apiTimoutInSeconds)
        {
            BaseUri = baseUri;
            HttpClientHandlerType = typeof(Handlers.HttpClientDiagnosticsHandler);
        }

        /// <summary>
        /// Chains through the one-argument constructor, so the timeout stays at 5 seconds and the
        /// diagnostics handler set there is replaced here.
        /// </summary>
        public ApiDefinitionAttribute(string baseUri, Type httpClientHandlerType)
            : this(baseUri)
        {
            HttpClientHandlerType = httpClientHandlerType;
        }

        public ApiDefinitionAttribute(string baseUri, int apiTimeoutInSeconds, Type httpClientHandlerType)
            : this(baseUri, apiTimeoutInSeconds)
        {
            HttpClientHandlerType = httpClientHandlerType;
        }

        /// <summary>
        /// The only place ApiTimeout is assigned in this class. For example, 30 gives a 30-second
        /// TimeSpan.
        /// </summary>
        private ApiDefinitionAttribute(int apiTimeoutInSeconds)
        {
            ApiTimeout  = TimeSpan.FromSeconds(apiTimeoutInSeconds);
        }

        public TimeSpan ApiTimeout { get; }
        public string BaseUri { get; }
        public Type HttpClientHandlerType { get; }
    }
}
