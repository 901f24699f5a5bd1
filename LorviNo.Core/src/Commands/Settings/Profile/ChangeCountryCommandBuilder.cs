/*
 * Takes the tapped country as the command parameter and stores it as the country view model's
 * selected item, returning a completed task because no asynchronous work is done.
 */
using System.Threading.Tasks;
using LorviNo.Core.Commands.Base;
using LorviNo.Core.Models.Wallet;
using LorviNo.Core.ViewModels.Wallet;

namespace LorviNo.Core.Commands.Settings.Profile
{
    public class ChangeCountryCommandBuilder : AsyncGuardedCommandBuilder<Country>
    {
        private readonly ChangeCountryViewModel _changeCountryViewModel;

        public ChangeCountryCommandBuilder(ChangeCountryViewModel changeCountryViewModel)
            : base()
        {
            _changeCountryViewModel = changeCountryViewModel;
        }

        protected override Task ExecuteCommandAction(Country item)
        {
            _changeCountryViewModel.SelectedItem = item;
            return Task.FromResult(true);
        }
    }
}
