/*
 * Opens the discounts screen from the payment menu, passing an empty string as the navigation
 * parameter. It returns an already completed task because nothing is awaited.
 */
using System.Threading.Tasks;
using LorviNo.Core.Commands.Base;
using LorviNo.Core.ViewModels.Wallet;

namespace LorviNo.Core.Commands.Wallet
{
    public class OpenDiscountsCommandBuilder : AsyncGuardedCommandBuilder
    {
        private readonly PaymentMenuViewModel _paymentMenuViewModel;

        public OpenDiscountsCommandBuilder(PaymentMenuViewModel paymentMenuViewModel)
        {
            _paymentMenuViewModel = paymentMenuViewModel;
        }

        protected override Task ExecuteCommandAction()
        {
            // The navigation call's returned task is not awaited.
            _paymentMenuViewModel.NavigateTo<PaymentDiscountsViewModel, string>(string.Empty);
            return Task.FromResult(true);
        }
    }
}
