/*
 * Contract for fetching the Google profile and signing out.
 */
using System.Threading.Tasks;

namespace LorviNo.Core.Services.Authentication
{
    public interface IGoogleService
    {
        Task<GoogleUser> GetUserProfile();

        Task SignOut();
    }
}
