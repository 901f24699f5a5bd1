/*
 * Declares wallet endpoints through Refit, along with the byte-backed Currency and TransactionType
 * enums. None of the wallet methods takes a CancellationToken.
 */
using System.Threading.Tasks;
using Refit;
using LorviNo.Networking.Configuration.ApiAttributes;

namespace LorviNo.Networking.ApiInterfaces
{
    [AuthApiDefinition]

    public interface IWalletApi
    {
        [Get("/api/wallet/transactions")]
        Task<WalletData> GetTransactions();

        [Post("/api/wallet/changeCurrency")]
        Task ChangeCurrency([Body] NewCurrencyRequest newCurrencyRequest);

        [Post("/api/wallet/payout")]
        Task Payout();
    }
    public enum Currency : byte
    {
        Pln, Eur, Usd, Gbp
    }

    public enum TransactionType : byte
    {
        Payoff, IncreaseBalance, DecreaseBalance, Bonus, Prize, Voucher,
        /// <summary>
        /// Aliases share the numeric value of their base member: UserPayout and Output both equal
        /// Payoff, which is 0. Converting a value back to a name may therefore return any of its
        /// aliases.
        /// </summary>
        UserPayout = Payoff, TaskExecution = IncreaseBalance, Reward = IncreaseBalance, OutgoingBalance = Payoff,
        WithdrawFunds = Payoff, Add = IncreaseBalance, In = IncreaseBalance, Input = IncreaseBalance,
        Subtract = DecreaseBalance, Out = DecreaseBalance, Output = Payoff, OutGift = Prize
    }
}
