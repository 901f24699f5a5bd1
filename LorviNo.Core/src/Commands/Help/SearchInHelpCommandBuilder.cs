/*
 * Filters the help list by title. Items from OriginalHelp whose lower-cased HelpTitle contains the
 * lower-cased SearchQuery are copied into a reused buffer. HelpListForBinding is then cleared and
 * refilled from that buffer.
 */
using System.Linq;
using System.Threading.Tasks;
using MvvmCross.ViewModels;
using LorviNo.Core.Commands.Base;
using LorviNo.Core.Models.Help;
using LorviNo.Core.ViewModels.Help;

namespace LorviNo.Core.Commands.Help
{
    public class SearchInHelpCommandBuilder : AsyncGuardedCommandBuilder
    {
        private readonly HelpMenuViewModel _helpMenuViewModel;
        private readonly MvxObservableCollection<HelpItem> _queriedHelp;

        public SearchInHelpCommandBuilder(HelpMenuViewModel helpMenuViewModel)
        {
            _helpMenuViewModel = helpMenuViewModel;
            _queriedHelp = new MvxObservableCollection<HelpItem>();
        }

        protected override Task ExecuteCommandAction()
        {
            // This is a case-insensitive substring match, and an empty query matches every title,
            // which restores the full list.
            var queriedItems = _helpMenuViewModel.OriginalHelp.Where(pi =>
                pi.HelpTitle.ToLower().Contains(_helpMenuViewModel.SearchQuery.ToLower()));

            // The buffer is cleared on each run so results from an earlier query do not pile up.
            _queriedHelp.Clear();
            _queriedHelp.AddRange(queriedItems);
            _helpMenuViewModel.HelpListForBinding.Clear();
            _helpMenuViewModel.HelpListForBinding.AddRange(_queriedHelp);

            return Task.FromResult(true);
        }
    }
}
