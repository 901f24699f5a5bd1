/*
 * Two SMS code kinds; Phone and Register are aliases equal to 1.
 */
namespace LorviNo.Networking.Models.Requests.Authentication
{
    public enum CodeType
    {
        ResendLoginPinCode,
        ResendPhoneConfirmationPinCode,
        Phone = ResendPhoneConfirmationPinCode,
        Register = ResendPhoneConfirmationPinCode
    }
}
