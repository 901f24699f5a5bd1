/*
 * Opens the configured terms URL through the injected utilities service when the guarded command
 * runs, reading the address from the current instance configuration at execution time.
 */
using System.Threading.Tasks;
using LorviNo.Core.Commands.Base;

namespace LorviNo.Core.Commands
{
    using Configuration;
    using Services;

    public class AgreementForRulesCommandBuilder : AsyncGuardedCommandBuilder
    {
        private readonly IUtilitiesService _utilitisService;

        public AgreementForRulesCommandBuilder(IUtilitiesService utilitisService)
        {
            this._utilitisService = utilitisService;
        }

        protected override async Task ExecuteCommandAction()
        {
            _utilitisService.OpenUrl(InstanceConfig.Current.TermsUrl);
        }
    }
}
