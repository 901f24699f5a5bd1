/*
 * Wallet contract: fetch transaction data, change the currency and request a payout. The aliases
 * select the Core WalletData and the networking Currency, because both namespaces are imported.
 */
using System.Threading.Tasks;
using LorviNo.Core.Models.Wallet;
using LorviNo.Networking.ApiInterfaces;
using LorviNo.Networking.Models.Responses;
using WalletData = LorviNo.Core.Models.Wallet.WalletData;
using Currency = LorviNo.Networking.ApiInterfaces.Currency;

namespace LorviNo.Core.Services.Tasks
{
    public interface IWalletService
    {
        Task<Response<WalletData>> GetTransactions();
        Task<Response> ChangeCurrency(Currency currency);
        Task<Response> Payout();
    }
}
