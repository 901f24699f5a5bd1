/*
 * Calls the wallet endpoints through IRestService.Execute with IWalletApi and returns each result
 * as a Response. GetTransactions reads the balance and maps every server transaction to a
 * WalletTransaction. ChangeCurrency returns whatever Execute gives back. Payout turns Refit
 * ApiException status codes into user-facing error text. Each method catches its own exceptions,
 * so callers only need to check the returned Response.
 */
using System;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using Refit;
using LorviNo.Core.Configuration.Modules;
using LorviNo.Core.Models.Wallet;
using LorviNo.Core.Resources;
using LorviNo.Database;
using LorviNo.Networking.ApiInterfaces;
using LorviNo.Networking.Models.Responses;
using WalletData = LorviNo.Core.Models.Wallet.WalletData;
using Currency = LorviNo.Networking.ApiInterfaces.Currency;

namespace LorviNo.Core.Services.Tasks
{
    /// <summary>
    /// Wraps the wallet API calls and turns failures into Response error messages instead of
    /// throwing.
    /// </summary>
    public class WalletService : IWalletService
    {
        private readonly IRestService _restService;

        public WalletService(IRestService restService)
        {
            _restService = restService;
        }

        public async Task<Response<WalletData>> GetTransactions()
        {
            try
            {
                // The server WalletData type is fully qualified because the WalletData alias above
                // points to the app model.
                var response = await _restService.Execute<IWalletApi, LorviNo.Networking.ApiInterfaces.WalletData>(api => api.GetTransactions());
                if (!response.IsSuccess)
                {
                    // Results is not read on failure. The caller gets null data plus the server's
                    // formatted error messages.
                    return new Response<WalletData>(null).AddErrorMessage(response.FormattedErrorMessages);
                }

                // Select is lazy. The items are converted only by ToList below, which is still
                // inside the try block.
                var transactions = response.Results.Transactions.Select(ToTransactionItem);
                // Balance is copied as is. Transactions are converted here by ToList, so a
                // throwing conversion goes to the catch below.
                return new Response<WalletData>(new WalletData
                {
                    Balance = response.Results.Balance,
                    Transactions = transactions.ToList()
                });
            }
            catch (Exception ex)
            {
                // Handles exceptions from Execute and from the per-transaction mapping. Any
                // failure gives an empty Response carrying the exception message, with no partial
                // wallet data.
                return new Response<WalletData>().AddErrorMessage(ex.Message);
            }
        }

        /// <summary>
        /// Maps a server transaction to the app model. Every transaction type is handled the same
        /// way.
        /// </summary>
        private WalletTransaction ToTransactionItem(Transaction transaction)
        {
            // CurrencyIsoName is whatever ToString returns for the server currency value, with no
            // further formatting.
            var walletTransaction = new WalletTransaction
            {
                Amount = transaction.Amount,
                CurrencyIsoName = transaction.Currency.ToString(),
                Date = transaction.TransactionDate,
                Type = transaction.TransactionType
            };
            switch (transaction.TransactionType)
            {
                case TransactionType.TaskExecution:
                    break;
                case TransactionType.Bonus:
                    break;
                case TransactionType.UserPayout:
                    break;
            }

            return walletTransaction;
        }

        public async Task<Response> ChangeCurrency(Currency currency)
        {
            try
            {
                // The new currency is wrapped in a NewCurrencyRequest body. A non-throwing Execute
                // result is returned unchanged, including its own error messages.
                return await _restService.Execute<IWalletApi>(api => api.ChangeCurrency(new NewCurrencyRequest { NewCurrency = currency }));
            }
            catch (Exception ex)
            {
                return new Response().AddErrorMessage(ex.Message);
            }
        }

        /// <summary>
        /// 404, 479 and 502 responses from the payout call get localized messages. Any other API
        /// status shows the exception text.
        /// </summary>
        public async Task<Response> Payout()
        {
            try
            {
                return await _restService.Execute<IWalletApi>(api => api.Payout());
            }
            catch (ApiException e)
            {
                // This catch must stay before the general Exception catch, because C# rejects a
                // broader catch placed ahead of a narrower one.
                if (e.StatusCode == HttpStatusCode.NotFound)
                {
                    return new Response<string>(null).AddErrorMessage(UserInterface.PayPalWithdraw_404);
                }
                else if (e.StatusCode == (HttpStatusCode)479)
                {
                    // 479 has no named HttpStatusCode member, so the number is cast.
                    return new Response<string>(null).AddErrorMessage(UserInterface.PayPalWithdraw_479);
                }
                else if (e.StatusCode == HttpStatusCode.BadGateway)
                {
                    return new Response<string>(null).AddErrorMessage(UserInterface.Response_ServerNotResponding);
                }

                // For other HTTP statuses the user sees Refit's exception message.
                return new Response<string>(null).AddErrorMessage(e.Message);
            }
            catch (Exception ex)
            {
                // Exceptions that are not ApiException end up here, such as failures before any
                // HTTP response arrives.
                return new Response().AddErrorMessage(ex.Message);
            }
        }
    }
}
