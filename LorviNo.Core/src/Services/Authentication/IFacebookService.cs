/*
 * Contract for Facebook login and profile; AccessToken is what the sign-in command sends to the
 * API.
 */
using System.Threading.Tasks;
using LorviNo.Core.Models.Authentication;

namespace LorviNo.Core.Services.Authentication
{
    public interface IFacebookService
    {
        Task<FacebookUser> GetUserProfile();

        Task<bool> Login();

        Task Logout();

        string AccessToken { get;  }
    }
}
