using System;
using Newtonsoft.Json;

namespace LorviNo.Networking.Models.Responses
{
	public sealed class Response<TResult> : Response
	{
		public Response(TResult results)
        {
			Results = results;
        }

		public Response()
		{
		}

		/// <summary>
		/// Set only through the constructor, so the parameterless constructor leaves it at default.
		/// </summary>
		public TResult Results { get;  }

		/// <summary>
		/// Hides the base method so chained calls keep the generic type, and passes only errorMsg
		/// to the base.
		/// </summary>
		public new Response<TResult> AddErrorMessage(string errorMsg, Exception exception = null, string rawError = null)
		{
			base.AddErrorMessage(errorMsg);
			_exception = exception;
			RawErrorMessage = rawError;
			return this;
		}

		public new Response<TResult> SetAsFailureResponse()
		{
			base.SetAsFailureResponse();
			return this;
		}
	}
}
