/*
 * Lists currencies to choose from, taken from the Currencies value of CountryAndCurrencyMock and
 * wrapped in an already completed task. A pick is handled by a command from
 * ChangeCurrencyCommandBuilder, which is built anew on each read.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Input;
using LorviNo.Core.Commands.Wallet;
using LorviNo.Core.Models.Wallet;
using LorviNo.Core.Mocks;
using LorviNo.Core.ViewModels.Base;

namespace LorviNo.Core.ViewModels.Wallet
{
    public class ChangeCurrencyViewModel : CountryFlagSelectionViewModel<string, Currency>
	{
		public override ICommand ItemSelectedCommand => new ChangeCurrencyCommandBuilder(this).BuildCommand();
        protected override Task<IReadOnlyList<Currency>> GetItems() =>
			Task.FromResult(CountryAndCurrencyMock.Currencies.Value);
	}
}
