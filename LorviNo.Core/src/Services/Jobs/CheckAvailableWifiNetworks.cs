/*
 * A job that, each time it runs, asks the injected wifi service to check for available networks;
 * the service's Setup runs once, when the job is constructed.
 */
using System.Threading.Tasks;
using LorviNo.Core.Services.Wifi;

namespace LorviNo.Core.Services.Jobs
{
    class CheckAvailableWifiNetworks : Job
    {
        private IWifiService _wifiService;

        public CheckAvailableWifiNetworks(IWifiService wifiService)
        {
            _wifiService = wifiService;
            _wifiService.Setup();
        }

        protected override Task OnExecuted()
        {
            _wifiService.RequestNetworksCheck();
            return Task.FromResult(true);
        }

    }
}
