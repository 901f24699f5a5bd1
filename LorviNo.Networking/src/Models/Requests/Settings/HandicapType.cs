/*
 * Five grades numbered implicitly, from First (0) to Fifth (4).
 */
namespace LorviNo.Networking.Models.Requests.Settings
{
    public enum HandicapType
    {
        First,	Second,	Third,	Fourth,	Fifth
    }
}
