/*
 * Applies a currency chosen from a list to the change-currency view model, then lets that view
 * model act on the new selection.
 */
using System.Threading.Tasks;
using LorviNo.Core.Commands.Base;
using LorviNo.Core.Models.Wallet;
using LorviNo.Core.ViewModels.Wallet;

namespace LorviNo.Core.Commands.Wallet
{
    public class ChangeCurrencyCommandBuilder : AsyncGuardedCommandBuilder<Currency>
    {
        private readonly ChangeCurrencyViewModel _changeCurrencyViewModel;

        public ChangeCurrencyCommandBuilder(ChangeCurrencyViewModel changeCurrencyViewModel)
        {
            _changeCurrencyViewModel = changeCurrencyViewModel;
        }

        protected override Task ExecuteCommandAction(Currency item)
        {
            // The selection must be assigned first, because the internal setter call that follows
            // works from SelectedItem.
            _changeCurrencyViewModel.SelectedItem = item;
            _changeCurrencyViewModel.SetSelectedCurrencyInternally();
            // No asynchronous work happens here, so an already completed task is returned.
            return Task.FromResult(true);
        }
    }
}
