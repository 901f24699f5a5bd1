using System.Linq;
using System.Threading.Tasks;
using Android.App;
using Android.Net.Wifi;
using LorviNo.Core.Services.Wifi;

namespace LorviNo.Droid.Services.Wifi
{
    /// <summary>
    /// The Wi-Fi networks the device sees, from its Wi-Fi manager's last scan; a device without
    /// Wi-Fi sees none.
    /// </summary>
    public class DroidWifiService : IWifiService
    {
        public const string WifiServiceName = "wifi";

        private WifiManager _wifiManager;

        public string AvailableWifiNetworks { get; private set; } = string.Empty;

        public Task Setup()
        {
            _wifiManager = Application.Context?.GetSystemService(WifiServiceName) as WifiManager;
            return Task.CompletedTask;
        }

        /// <summary>
        /// Asks for a new scan and keeps the names of the networks found, separated by commas.
        /// </summary>
        public void RequestNetworksCheck()
        {
            if (_wifiManager == null || !_wifiManager.StartScan())
            {
                return;
            }

            AvailableWifiNetworks = string.Join(",", _wifiManager.ScanResults
                                                                 .Where(result => !string.IsNullOrEmpty(result.Ssid))
                                                                 .Select(result => result.Ssid)
                                                                 .Distinct());
        }
    }
}
