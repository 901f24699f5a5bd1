/*
 * Carries a user's profile fields and identity token as plain settable strings. It has no
 * validation or behaviour, and every property stays null until some caller assigns it.
 */
using System.Net.Http;
using Realms;
using Refit;
using LorviNo.Core.Configuration.Modules;
using LorviNo.Core.Helpers.Settings;
using LorviNo.Core.Resources;
using LorviNo.Database;
using LorviNo.Networking.ApiInterfaces;
using LorviNo.Networking.Models.Requests;
using LorviNo.Networking.Models.Responses;

namespace LorviNo.Core.Services.Authentication
{
    public class GoogleUser
    {
        public string DisplayName { get; set; }
        public string Email { get; set; }
        public string FamilyName { get; set; }
        public string GivenName { get; set; }
        public string Id { get; set; }
        public string IdToken { get; set; }
        public string PhotoUrl { get; set; }
    }
}
