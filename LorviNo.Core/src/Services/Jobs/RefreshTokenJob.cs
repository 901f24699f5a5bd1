/*
 * Refreshes the authentication token on every run, and once immediately at Start, skipping the
 * call while no authorization is stored in settings.
 */
using System.Threading.Tasks;
using LorviNo.Core.Helpers.Settings;
using LorviNo.Core.Services.Authentication;

namespace LorviNo.Core.Services.Jobs
{
    public class RefreshTokenJob : Job
    {
        private readonly IAuthenticationService _authenticationService;

        public RefreshTokenJob(IAuthenticationService authenticationService)
        {
            _authenticationService = authenticationService;
        }

        public override bool ShouldTriggerOnStart => true;

        protected override async Task OnExecuted()
        {
            if(LorviNoSettings.CurrentAuthorization is null) return;

            await _authenticationService.RefreshToken();
        }
    }
}
