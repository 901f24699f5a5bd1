using System;

namespace LorviNo.Networking.Configuration
{
    /// <summary>
    /// The server's address. The environment variable LORVINO_API_URL, when set, points the app
    /// at another server than the one the app's configuration names.
    /// </summary>
    public static class ApiConfiguration
    {
        public const string ApiUrlVariable = "LORVINO_API_URL";

        public static string ApiUrl { get; private set; }

        public static void SetUrl(string apiUrl)
        {
            var configured = Environment.GetEnvironmentVariable(ApiUrlVariable);
            ApiUrl = string.IsNullOrEmpty(configured) ? apiUrl : configured;
        }
    }
}
