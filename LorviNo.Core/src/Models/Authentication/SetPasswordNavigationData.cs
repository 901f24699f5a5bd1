/*
 * Holds a login and an email address that are set once in the constructor and are read-only
 * afterwards.
 */
namespace LorviNo.Core.Models.Authentication
{
    public class SetPasswordNavigationData
    {
        public string Login { get; private set; }
        public string Email { get; private set; }

        public SetPasswordNavigationData(string login, string email)
        {
            Login = login;
            Email = email;
        }
    }
}
