/*
 * Defines a service that runs one call on a Refit API interface, given as an expression, and wraps
 * the outcome in Response or Response<TResult>. One overload handles methods that return a result,
 * and the other handles methods returning a plain Task.
 */
using System;
using System.Linq.Expressions;
using System.Net.Http;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Refit;
using LorviNo.Networking.Configuration.ApiAttributes;
using LorviNo.Networking.Models.Requests.Authentication;
using LorviNo.Networking.Models.Responses;
using LorviNo.Networking.Models.Responses.Authentication;

// ReSharper disable UnusedTypeParameter - it is used for api generic parameters

namespace LorviNo.Core.Configuration.Modules
{
    public interface IRestService
    {
        Task<Networking.Models.Responses.Response<TResult>> Execute<TApi, TResult>(
            Expression<Func<TApi, Task<TResult>>> executeApiMethod);

        Task<Networking.Models.Responses.Response> Execute<TApi>(Expression<Func<TApi, Task>> executeApiMethod);
    }
}
