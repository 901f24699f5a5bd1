/*
 * Groups a phone prefix, a phone number and a CodeType; the two strings default to null.
 */
namespace LorviNo.Networking.Models.Requests.Authentication
{
    public class ResendSmsCodeRequest
    {
        public string PhonePrefix { get; set; }
        public string PhoneNumber { get; set; }
        public CodeType CodeType { get; set; }
    }

   
}
