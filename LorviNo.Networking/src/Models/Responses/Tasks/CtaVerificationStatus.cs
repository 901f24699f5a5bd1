/*
 * Three statuses: NotReady is 0, Ok is 1 and Error is 2. Success is an alias for Ok.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace LorviNo.Networking.Models.Responses.Tasks
{
    public enum CtaVerificationStatus
    {
        NotReady,
        Ok,
        Error,
        Success = Ok
    }
}
