/*
 * Drives the help screen. One observable list shows either all help entries, a category's entries,
 * search results or an empty-search marker, and a second list saves the category level when a
 * category is opened. Prepare loads the entries, resets state and can apply an initial search
 * query. Setting SearchQuery filters through a separately built command, or restores the full list
 * when the query is empty. Opening a category and going back both raise an event and wait
 * TransitionDuration milliseconds before swapping the list, so the view can animate the removal
 * first. Going back at the top level closes the screen.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Input;
using MvvmCross.ViewModels;
using MvvmCross.Commands;
using LorviNo.Core.Commands.Help;
using LorviNo.Core.Models.Help;
using LorviNo.Core.ViewModels.Base;

namespace LorviNo.Core.ViewModels.Help
{
    public class HelpMenuViewModel : BaseApplicationMvxViewModel<string>
    {
		/// <summary>
		/// In milliseconds. It is passed to the view through the BeforeRemove events and is also
		/// the delay before the list changes.
		/// </summary>
		private const int TransitionDuration = 250;

		public IReadOnlyList<HelpItem> OriginalHelp { get; set; }

		public MvxObservableCollection<AbstractHelpItem> HelpListForBinding { get; set; }

		public MvxObservableCollection<AbstractHelpItem> HelpListForBindingCopy { get; set; }

		public bool IsSubpageOpened { get; set; }

		private string _searchQuery;
		public string SearchQuery
		{
			get { return _searchQuery; }
			set
			{
				SetProperty(ref _searchQuery, value);
				QueryList();
			}
		}

		private SearchState _helpSearchState;
		public SearchState HelpSearchState
		{
			get { return _helpSearchState; }
			set
			{
				_helpSearchState = value;
				RaisePropertyChanged(() => HelpSearchState);
			}
		}

		/// <summary>
		/// Only the empty string restores OriginalHelp. A null query goes to FilterCommand like any
		/// other text.
		/// </summary>
		private void QueryList()
		{
			if (SearchQuery != "")
			{
				FilterCommand.Execute(null);
				return;
			}

			HelpListForBinding.Clear();
			HelpListForBinding.AddRange(OriginalHelp);
		}

		public ICommand FilterCommand => new SearchInHelpCommandBuilder(this).BuildCommand();

		public ICommand HelpMenuItemClickedCommand => new MvxCommand<AbstractHelpItem>(HelpItemSelectedAction);

		public override MvxCommand CloseCommand => new MvxCommand(CustomOnBackPressed);

		public event EventHandler<int> CategoriesBeforeRemove;
		public event EventHandler<int> HelpItemsBeforeRemove;

		private async void HelpItemSelectedAction(AbstractHelpItem helpItem)
		{
			// After the delay, a category saves the current list in HelpListForBindingCopy so
			// going back can restore it, then shows the category's items.
			if (helpItem is HelpCategory newList)
			{
				CategoriesBeforeRemove?.Invoke(this, TransitionDuration);
				await Task.Delay(TransitionDuration);

				HelpListForBindingCopy.Clear();
				HelpListForBindingCopy.AddRange(HelpListForBinding);

				IsSubpageOpened = true;

				HelpListForBinding.Clear();
				HelpListForBinding.AddRange(newList.HelpItems);
			}
			if (helpItem is HelpItem)
			{
				// A plain item opens its details page, passing the id from ReturnId.
				await this.NavigateTo<HelpDetailsViewModel, HelpId>(new HelpId { Id = helpItem.ReturnId() });
			}
		}

		public async void CustomOnBackPressed()
		{
			// Inside a category, going back restores the saved list. Otherwise the base close
			// command runs.
			if (IsSubpageOpened)
			{
				HelpItemsBeforeRemove?.Invoke(this, TransitionDuration);
				await Task.Delay(TransitionDuration);

				GoBackToCategories();
			}
			else
			{
				base.CloseCommand.Execute();
			}
		}

		/// <summary>
		/// LoadPaymentsList returns an already completed task, so the await continues at once and
		/// the lists exist before QueryList and base.Prepare run. SearchQuery is set last, so
		/// filtering runs on the freshly loaded list.
		/// </summary>
		public override async void Prepare(string parameter)
		{
			await LoadPaymentsList();
			HelpSearchState = SearchState.List;
			QueryList();

			base.Prepare(parameter);

			if (string.IsNullOrEmpty(parameter))
			{
				return;
			}

			SearchQuery = parameter;
		}

		public override void Resumed()
		{
			// Each resume discards search results and subpage state and shows the full list again.
			// SearchQuery itself keeps its value.
			ResetSearchResults();
			base.Resumed();
		}

		private Task LoadPaymentsList()
		{
			OriginalHelp = new List<HelpItem>(HelpItemsMock.GetHelpItemsListMock());

			HelpListForBinding = new MvxObservableCollection<AbstractHelpItem>();
			HelpListForBindingCopy = new MvxObservableCollection<AbstractHelpItem>();

			IsSubpageOpened = false;

			HelpListForBinding.AddRange(OriginalHelp);

			return Task.FromResult(true);
		}

		private void GoBackToCategories()
		{
			HelpListForBinding.Clear();
			HelpListForBinding.AddRange(HelpListForBindingCopy);
			IsSubpageOpened = false;
		}

		public void ResetSearchResults()
		{
			HelpListForBinding.Clear();
			HelpListForBinding.AddRange(OriginalHelp);
			IsSubpageOpened = false;
		}

		public void SetListState()
		{
			HelpSearchState = SearchState.List;
		}

		public void SetNoResultsState()
		{
			HelpSearchState = SearchState.NothingFound;
		}

		public void SetActiveState()
		{
			HelpSearchState = SearchState.Active;
		}

		public void SetResultsState()
		{
			HelpSearchState = SearchState.SearchResults;
		}

		public void SetBeforeState()
		{
			HelpSearchState = SearchState.Before;
		}

		/// <summary>
		/// An empty result gets the NothingFound state plus one EmptySearch placeholder, so the
		/// list then has one element.
		/// </summary>
		public void CheckIfResultsAreNotEmpty()
		{
			if (HelpListForBinding.Count != 0) return;

			HelpSearchState = SearchState.NothingFound;

			var empty = new EmptySearch();
			HelpListForBinding.Add(empty);
		}
	}
}
