/*
 * Lists countries to choose from, taken from the Countries value of CountryAndCurrencyMock and
 * wrapped in an already completed task. A pick is handled by a command from
 * ChangeCountryCommandBuilder, which is built anew on each read.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Input;
using LorviNo.Core.Commands.Settings.Profile;
using LorviNo.Core.Models.Wallet;
using LorviNo.Core.Mocks;
using LorviNo.Core.ViewModels.Base;

namespace LorviNo.Core.ViewModels.Wallet
{
	public class ChangeCountryViewModel : CountryFlagSelectionViewModel<string, Country>
	{
		public override ICommand ItemSelectedCommand => new ChangeCountryCommandBuilder(this).BuildCommand();

		protected override Task<IReadOnlyList<Country>> GetItems() =>
			Task.FromResult(CountryAndCurrencyMock.Countries.Value);
	}
}
