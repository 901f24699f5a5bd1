/*
 * Reasons a list load can fail: unknown, no connection, or server error.
 */
namespace LorviNo.Core.Extensions.DotNet
{
  public enum ListLoadFailureReason
  {
    Unknown,
    NoInternetConnection,
    InternalServerError
  }
}
