/*
 * Moves the help menu's search state as the keyboard opens and closes. The view model is read
 * through the fragment on each message rather than being held, so a message that arrives while the
 * fragment has no view model changes nothing.
 */
using LorviNo.Core.Messenging.Messages;
using LorviNo.Core.Messenging.Observers.Base;
using LorviNo.Core.ViewModels.Help;
using LorviNo.Droid.Fragments.Help;

namespace LorviNo.Droid.Messenging.Observers.Help
{
    /// <summary>
    /// The keyboard opening starts a search in the help list; closing it with an empty query goes
    /// back to the list.
    /// </summary>
    public class HelpFragmentKeyboardVisibilityChangedObserver : MvxMessageObserver<KeyboardVisibilityChangedMessage>
    {
        private readonly HelpMenuFragment _fragment;

        public HelpFragmentKeyboardVisibilityChangedObserver(HelpMenuFragment fragment) : base(false)
        {
            _fragment = fragment;
        }

        protected override void OnMessageArrived(KeyboardVisibilityChangedMessage messageToHandle)
        {
            var viewModel = _fragment.ViewModel;
            // With no view model there is no state to move, so the message is dropped.
            if (viewModel == null)
            {
                return;
            }

            if (messageToHandle.Visible)
            {
                // Only the list and before states become active. A search that is already active
                // is left as it is, so repeated opening messages do nothing more.
                if (viewModel.HelpSearchState == SearchState.List || viewModel.HelpSearchState == SearchState.Before)
                {
                    viewModel.SetActiveState();
                }
            }
            else if (viewModel.HelpSearchState == SearchState.Active && string.IsNullOrEmpty(viewModel.SearchQuery))
            {
                // A closing keyboard leaves a search with typed text active. Only an empty or null
                // query falls back to the list.
                viewModel.SetListState();
            }
        }
    }
}
