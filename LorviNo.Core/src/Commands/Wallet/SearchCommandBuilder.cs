/*
 * Filters the view model's original payment groups by its search query into QueriedPayments and
 * updates the flag that says whether anything was found. Groups are copied, and each copy keeps
 * only the items whose title matches.
 */
using System.Linq;
using System.Threading.Tasks;
using LorviNo.Core.Commands.Base;
using LorviNo.Core.Models.Wallet;
using LorviNo.Core.ViewModels;

namespace LorviNo.Core.Commands.Wallet
{
    public class SearchCommandBuilder : AsyncGuardedCommandBuilder
    {
        private readonly BasePaymentViewModel _basePaymentViewModel;

        public SearchCommandBuilder(BasePaymentViewModel basepaymentViewModel)
        {
            this._basePaymentViewModel = basepaymentViewModel;
        }

        protected override Task ExecuteCommandAction()
        {
            // The flag is set optimistically and cleared at the end only when nothing matched.
            _basePaymentViewModel.IfAnySearchResults = true;

            System.Collections.Generic.List<PaymentsList> foundPayments = new System.Collections.Generic.List<PaymentsList>();

            // An empty or null query shows every original group unchanged.
            if (string.IsNullOrEmpty(_basePaymentViewModel.SearchQuery))
            {
                foundPayments.AddRange(_basePaymentViewModel.OriginalPayments);
            }
            else
            {
                foreach (PaymentsList payment in _basePaymentViewModel.OriginalPayments)
                {
                    // Matching lowercases both sides and checks for a substring, so the query
                    // "fuel" matches a title such as "Fuel Card 2".
                    System.Collections.Generic.List<PaymentItem> foundPaymentItems = payment.PaymentItems.Where(pi => pi.PaymentTitle.ToLower().Contains(_basePaymentViewModel.SearchQuery.ToLower())).ToList();
                    // Groups with no matching item are left out of the results entirely.
                    if (foundPaymentItems.Any())
                    {
                        // The group is copied before its items are replaced, so the original group
                        // keeps its full item list for later searches.
                        PaymentsList paymentList = new PaymentsList(payment);
                        paymentList.PaymentItems.Clear();
                        paymentList.PaymentItems.AddRange(foundPaymentItems);
                        foundPayments.Add(paymentList);
                    }
                }
            }

            // Results replace the previous contents rather than adding to them.
            _basePaymentViewModel.QueriedPayments.Clear();
            _basePaymentViewModel.QueriedPayments.AddRange(foundPayments);

            if (!_basePaymentViewModel.QueriedPayments.Any())
            {
                _basePaymentViewModel.IfAnySearchResults = false;
            }

            return Task.FromResult(true);
        }
    }
}
