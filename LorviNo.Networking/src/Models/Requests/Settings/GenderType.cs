/*
 * Byte-backed gender values: Male is 0, Female is 1.
 */
namespace LorviNo.Networking.Models.Requests.Settings
{
    public enum GenderType : byte
    {
        Male,	Female
    }
}
