/*
 * Response<TResult> pairs a typed result with the error state that the Response base keeps: a
 * message list, a failure flag and an optional exception. Each mutator returns the same instance,
 * so calls chain, as in new Response<T>().AddErrorMessage(msg, ex).
 */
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

		public TResult Results { get;  }

		/// <summary>
		/// This hides the base method rather than overriding it, so the exception and raw text are
		/// stored only when the call goes through a Response&lt;TResult&gt; reference. Each call
		/// replaces both values, even with null.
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

namespace LorviNo.Networking.Models.Responses
{
	/// <summary>
	/// Outcome of a call: successful until an error message is added or it is set as a failure.
	/// </summary>
	public class Response
	{
		private readonly System.Collections.Generic.List<string> _errorMessages = new System.Collections.Generic.List<string>();
		private bool _isFailure;
		protected Exception _exception;

		public bool IsSuccess => !_isFailure && _errorMessages.Count == 0;

		public string ErrorMessages => string.Join(Environment.NewLine, _errorMessages);

		public string FormattedErrorMessages => ErrorMessages.Trim();

		[JsonIgnore]
		public string RawErrorMessage { get; protected set; }

		public Response AddErrorMessage(string errorMsg)
		{
			// A null message is stored as an empty string, and it still makes IsSuccess false.
			_errorMessages.Add(errorMsg ?? string.Empty);
			return this;
		}

		public Response SetAsFailureResponse()
		{
			_isFailure = true;
			return this;
		}

		public bool HasException(out Exception exception)
		{
			exception = _exception;
			return exception != null;
		}
	}
}
