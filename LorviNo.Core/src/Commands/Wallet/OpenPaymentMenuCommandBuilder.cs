/*
 * Opens the payment menu from the wallet screen with an empty string parameter. It returns a
 * completed task at once because the navigation call is not awaited.
 */
using System.Threading.Tasks;
using LorviNo.Core.Commands.Base;
using LorviNo.Core.ViewModels.Wallet;

namespace LorviNo.Core.Commands.Wallet
{
    public class OpenPaymentMenuCommandBuilder : AsyncGuardedCommandBuilder
    {
        private readonly WalletViewModel _walletViewModel;

        public OpenPaymentMenuCommandBuilder(WalletViewModel walletViewModel)
        {
            _walletViewModel = walletViewModel;
        }

        protected override Task ExecuteCommandAction()
        {
            _walletViewModel.NavigateTo<PaymentMenuViewModel, string>(string.Empty);
            return Task.FromResult(true);
        }
    }
}
