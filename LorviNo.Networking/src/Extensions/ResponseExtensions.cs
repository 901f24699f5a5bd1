using System;
using LorviNo.Networking.Models.Responses;

namespace LorviNo.Networking.Extensions
{
    public static class ResponseExtensions
    {
        /// <summary>
        /// Runs onSuccess for a successful response, else onFailure with its error messages.
        /// </summary>
        public static void Handle(this Response response, Action onSuccess, Action<string> onFailure)
        {
            if (response.IsSuccess)
            {
                onSuccess?.Invoke();
            }
            else
            {
                onFailure?.Invoke(response.FormattedErrorMessages);
            }
        }
    }
}
