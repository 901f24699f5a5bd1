/*
 * Yields two fixed groups of prize payment items, each group tagged with its own logo name: the
 * first has one item and the second has two. The items match the discounts mock except that their
 * type is Prize; titles are a localized text followed by a percentage. Because the method is an
 * iterator, each enumeration builds new objects.
 */
using System.Collections.Generic;
using LorviNo.Core.Models.Wallet;
using LorviNo.Core.Resources;

namespace LorviNo.Core.ViewModels.Wallet
{
    public class PrizesPaymentsListMock
    {
        public static IEnumerable<PaymentsList> GetPaymentsListMock()
        {
            var rossmannPayments = new PaymentsList { CompanyLogo = "rossmann_logo" };
            rossmannPayments.PaymentItems.Add(new PaymentItem
            {
                CompanyName = "Rossmann",
                PaymentImage = "discount_50",
                PaymentType = PaymentType.Prize,
                PaymentTitle = UserInterface.Withdraw_Code_Text + " 50%"
            });
            // Execution pauses here, and the second group is built only if the caller keeps
            // enumerating; the list constructor in PaymentPrizesViewModel reads both groups.
            yield return rossmannPayments;

            var zabkaPayments = new PaymentsList { CompanyLogo = "zabka_logo" };
            zabkaPayments.PaymentItems.Add(new PaymentItem
            {
                CompanyName = "Żabka",
                PaymentImage = "discount_70",
                PaymentType = PaymentType.Prize,
                PaymentTitle = UserInterface.Withdraw_Code_Text + " 70%"
            });
            zabkaPayments.PaymentItems.Add(new PaymentItem
            {
                CompanyName = "Żabka",
                PaymentImage = "discount_50_green",
                PaymentType = PaymentType.Prize,
                PaymentTitle = UserInterface.Withdraw_Code_Text + " 50%"
            });
            yield return zabkaPayments;
        }
    }
}
