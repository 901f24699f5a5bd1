/*
 * Byte-backed prize kinds: CashReward is 0, ExpReward is 1.
 */
namespace LorviNo.Networking.Models.Responses.Tasks.Command
{
    public enum PrizeType : byte
    {
        CashReward,
        ExpReward
    }
}
