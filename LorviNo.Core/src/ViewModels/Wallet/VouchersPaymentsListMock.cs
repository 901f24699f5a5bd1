/*
 * Yields two fixed groups of voucher payment items, each with its own logo name and two items of
 * the Voucher type. Each title is a localized voucher text followed by an amount in PLN. The class
 * is static and is used through its single iterator method, so each enumeration builds new groups
 * and items.
 */
using System.Collections.Generic;
using LorviNo.Core.Models.Wallet;
using LorviNo.Core.Resources;

namespace LorviNo.Core.ViewModels.Wallet
{
    public static class VouchersPaymentsListMock
    {
        public static IEnumerable<PaymentsList> GetPaymentsListMock()
        {
            var leclercPayments = new PaymentsList { CompanyLogo = "eleclerc_logo" };
            // The image names voucher1 and voucher2 are used again in the second group, but the
            // amounts differ: 1500PLN and 50PLN here, 150PLN and 250PLN there.
            leclercPayments.PaymentItems.Add(new PaymentItem
            {
                CompanyName = "E.Leclerc",
                PaymentImage = "voucher1",
                PaymentType = PaymentType.Voucher,
                PaymentTitle = UserInterface.Withdraw_Voucher_Text + " 1500PLN"
            });
            leclercPayments.PaymentItems.Add(new PaymentItem
            {
                CompanyName = "E.Leclerc",
                PaymentImage = "voucher2",
                PaymentType = PaymentType.Voucher,
                PaymentTitle = UserInterface.Withdraw_Voucher_Text + " 50PLN"
            });
            // Execution pauses here, and the second group is built only when enumeration
            // continues; the list constructor in PaymentVouchersViewModel reads both groups.
            yield return leclercPayments;

            var topMarketPayments = new PaymentsList { CompanyLogo = "top_market_logo" };
            topMarketPayments.PaymentItems.Add(new PaymentItem
            {
                CompanyName = "Top Market",
                PaymentImage = "voucher1",
                PaymentType = PaymentType.Voucher,
                PaymentTitle = UserInterface.Withdraw_Voucher_Text + " 150PLN"
            });
            topMarketPayments.PaymentItems.Add(new PaymentItem
            {
                CompanyName = "Top Market",
                PaymentImage = "voucher2",
                PaymentType = PaymentType.Voucher,
                PaymentTitle = UserInterface.Withdraw_Voucher_Text + " 250PLN"
            });
            yield return topMarketPayments;
        }
    }
}
