/*
 * Plain holder for a Facebook user's profile fields, all strings with public setters and no
 * validation.
 */
namespace LorviNo.Core.Models.Authentication
{
    public class FacebookUser
    {
        public string Email { get; set; }

        public string FirstName { get; set; }

        public string LastName { get; set; }

        public string AvatarUrl { get; set; }

        public string Gender { get; set; }

        public string Id { get; set; }
    }
}
