/*
 * Holds an old and a new password string as a pair.
 */
namespace LorviNo.Networking.ApiInterfaces
{
    public class PasswordData
    {
        public string OldPassword { get; set; }

        public string NewPassword { get; set; }
    }
}
