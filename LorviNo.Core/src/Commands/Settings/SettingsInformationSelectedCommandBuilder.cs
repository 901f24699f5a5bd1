/*
 * Keeps the settings information view model it is built with; its action returns an
 * already-completed task without reading that view model or changing any state.
 */
using System.Threading.Tasks;
using LorviNo.Core.Commands.Base;
using LorviNo.Core.ViewModels.Settings;

namespace LorviNo.Core.Commands.Settings
{
    public class SettingsInformationSelectedCommandBuilder : AsyncGuardedCommandBuilder
    {
        private readonly BaseSettingsInfoViewModel _baseSettingsInfoViewModel;

        public SettingsInformationSelectedCommandBuilder(BaseSettingsInfoViewModel baseSettingsInfoViewModel)
            : base()
        {
            _baseSettingsInfoViewModel = baseSettingsInfoViewModel;
        }

        protected override Task ExecuteCommandAction()
        {
            return Task.FromResult(true);
        }
    }
}
