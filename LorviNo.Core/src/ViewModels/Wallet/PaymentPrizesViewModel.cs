/*
 * Copies the prize groups from PrizesPaymentsListMock into a new list as OriginalPayments and
 * returns an already completed task.
 */
using System.Threading.Tasks;

namespace LorviNo.Core.ViewModels.Wallet
{
    public class PaymentPrizesViewModel : BasePaymentViewModel
    {
        public override Task LoadPaymentsList()
        {
            OriginalPayments = new System.Collections.Generic.List<Models.Wallet.PaymentsList>(PrizesPaymentsListMock.GetPaymentsListMock());
            return Task.FromResult(true);
        }
    }
}
