/*
 * Opens the prizes screen from the payment menu with an empty string parameter. It returns a
 * completed task at once because the navigation call is not awaited.
 */
using System.Threading.Tasks;
using LorviNo.Core.Commands.Base;
using LorviNo.Core.ViewModels.Wallet;

namespace LorviNo.Core.Commands.Wallet
{
    public class OpenPrizesCommandBuilder : AsyncGuardedCommandBuilder
    {
        private readonly PaymentMenuViewModel _paymentMenuViewModel;

        public OpenPrizesCommandBuilder(PaymentMenuViewModel paymentMenuViewModel)
        {
            _paymentMenuViewModel = paymentMenuViewModel;
        }

        protected override Task ExecuteCommandAction()
        {
            _paymentMenuViewModel.NavigateTo<PaymentPrizesViewModel, string>(string.Empty);
            return Task.FromResult(true);
        }
    }
}
