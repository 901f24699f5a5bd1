/*
 * Byte-backed fuel kinds numbered 0 to 8; OtherFuel is an alias for Undefined (8).
 */
namespace LorviNo.Networking.Models.Responses.Tasks.Command
{
    public enum FuelType : byte
    {
        Adblue,
        Fsd,
        Vpnd,
        Fs95,
        Vpn95,
        Pb98,
        Vpnr,
        Lpg,
        Undefined,
        OtherFuel = Undefined
    }
}
