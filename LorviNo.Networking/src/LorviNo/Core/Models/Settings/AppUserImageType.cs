/*
 * Kinds of user image, with implicit values 0 through 3.
 */
namespace LorviNo.Core.Models.Settings
{
    public enum AppUserImageType
    {
        Profile,
        IdCardFront,
        IdCardBack,
        Signature,
    }
}
