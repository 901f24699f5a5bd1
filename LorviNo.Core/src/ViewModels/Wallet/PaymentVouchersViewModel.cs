/*
 * Copies the voucher groups from VouchersPaymentsListMock into a new list as OriginalPayments. It
 * returns an already completed task, so loading finishes at once.
 */
using System.Threading.Tasks;
using LorviNo.Core.Models.Wallet;
using LorviNo.Core.Mocks;

namespace LorviNo.Core.ViewModels.Wallet
{
    public class PaymentVouchersViewModel : BasePaymentViewModel
    {
        public override Task LoadPaymentsList()
        {
            OriginalPayments = new System.Collections.Generic.List<PaymentsList>(VouchersPaymentsListMock.GetPaymentsListMock());
            return Task.FromResult(true);
        }
    }
}
