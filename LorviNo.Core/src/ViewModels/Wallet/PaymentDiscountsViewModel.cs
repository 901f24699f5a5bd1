/*
 * Copies the discount groups from DiscountsPaymentsListMock into a new list as OriginalPayments.
 * It returns an already completed task, so the await in Prepare continues straight on.
 */
using LorviNo.Core.Models.Wallet;
using LorviNo.Core.Mocks;
using System.Threading.Tasks;

namespace LorviNo.Core.ViewModels.Wallet
{
    public class PaymentDiscountsViewModel : BasePaymentViewModel
    {
        public override Task LoadPaymentsList()
        {
            OriginalPayments = new System.Collections.Generic.List<PaymentsList>(DiscountsPaymentsListMock.GetPaymentsListMock());
            return Task.FromResult(true);
        }
    }
}
