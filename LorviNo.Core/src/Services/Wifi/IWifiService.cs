/*
 * Declares Wi-Fi setup, a check request, and available networks as one string.
 */
using System.Threading.Tasks;

namespace LorviNo.Core.Services.Wifi {
    public interface IWifiService {
        string AvailableWifiNetworks { get; }
        void RequestNetworksCheck();
        Task Setup();
    }
}
