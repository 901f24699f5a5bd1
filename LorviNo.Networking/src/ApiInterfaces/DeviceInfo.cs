/*
 * Holds a device id string and an integer vendor code, sent by IPushApi.
 */
namespace LorviNo.Networking.ApiInterfaces
{
    public class DeviceInfo
    {
        public string DeviceId { get; set; }

        public int Vendor { get; set; }
    }
}
