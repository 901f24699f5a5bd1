/*
 * Sorts exceptions from Refit API calls into ListLoadFailureReason values for list loading, and
 * tells whether an exception came from that API path at all.
 */
using System;
using System.Net;
using System.Threading.Tasks;
using Refit;

namespace LorviNo.Core.Extensions.DotNet
{
    public static class ExceptionExtensions
    {
        public static ListLoadFailureReason BuildListLoadFailureReason(this Exception ex)
        {
            // A cancelled task, which is how an HttpClient timeout surfaces, is reported as a
            // connectivity problem.
            if (ex is TaskCanceledException)
                return ListLoadFailureReason.NoInternetConnection;
            if (!(ex is ApiException apiException))
                return ListLoadFailureReason.Unknown;
            switch (apiException.StatusCode)
            {
                // 404 is grouped with the two timeout statuses. Any status not listed here falls
                // through to Unknown.
                case HttpStatusCode.NotFound:
                case HttpStatusCode.GatewayTimeout:
                case HttpStatusCode.RequestTimeout:
                    return ListLoadFailureReason.NoInternetConnection;
                case HttpStatusCode.InternalServerError:
                case HttpStatusCode.ServiceUnavailable:
                    return ListLoadFailureReason.InternalServerError;
                default:
                    return ListLoadFailureReason.Unknown;
            }
        }

        public static bool IsApiRelatedException(this Exception e)
        {
            return e is ApiException || e is TaskCanceledException;
        }
    }
}
