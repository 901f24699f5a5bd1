/*
 * Base for a selection list of country entries. Prepare fills Items from GetItems, selects the
 * last entry and raises SelectedCurrencySet with it. Afterwards CountrySelected changes the
 * selection by index, and the event fires again only when SetSelectedCurrencyInternally is called.
 */
using MvvmCross.ViewModels;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using LorviNo.Core.Models.Wallet;

namespace LorviNo.Core.ViewModels.Base {
    public abstract class CountryFlagSelectionViewModel<TInitParams, TCountry> : BaseApplicationMvxViewModel<TInitParams>, ICountryFlagSelectionViewModel<TCountry> 
        where TInitParams : class where TCountry : ICountry {

        private TCountry _selectedItem;

        public abstract ICommand ItemSelectedCommand { get; }

        protected CountryFlagSelectionViewModel() {
            Items = new MvxObservableCollection<TCountry>();
        }

        protected abstract System.Threading.Tasks.Task<IReadOnlyList<TCountry>> GetItems();

        public MvxObservableCollection<TCountry> Items { get; }
        public TCountry SelectedItem {
            get => _selectedItem;
            set => SetProperty(ref _selectedItem, value);
        }

        public void SetSelectedCurrencyInternally() {
            SelectedCurrencySet?.Invoke(this, SelectedItem);
        }

        public event EventHandler<TCountry> SelectedCurrencySet;

        /// <summary>
        /// Prepare is async void, so the caller resumes before the items are loaded and the first
        /// selection is announced.
        /// </summary>
        public override async void Prepare(TInitParams parameter) {
            Items.Clear();
            Items.AddRange(await GetItems());
            SelectedItem = Items.Last();
            SetSelectedCurrencyInternally();
        }

        /// <summary>
        /// position indexes Items directly, so it must be within 0 to Count - 1.
        /// </summary>
        public void CountrySelected(int position) {
            SelectedItem = Items[position];
        }
    }
}
