/*
 * Declares view-model contracts for country flag pickers and navigating screens. It also declares
 * the delegate types a view assigns so the view model can hide or show a bottom panel, each with
 * an optional completion callback.
 */
using System;
using System.Threading.Tasks;
using MvvmCross.ViewModels;
using LorviNo.Core.Models.Menu;
using LorviNo.Core.Models.Wallet;

namespace LorviNo.Core.ViewModels.Base {
    public interface ICountryFlagSelectionViewModel {
        void CountrySelected(int position);
    }

    /// <summary>
    /// The generic form adds the list and the selection, while the base form takes only a position
    /// and needs no TCountry.
    /// </summary>
    public interface ICountryFlagSelectionViewModel<TCountry> : ICountryFlagSelectionViewModel where TCountry : ICountry {
        MvxObservableCollection<TCountry> Items { get; }
        TCountry SelectedItem { get; set; }
    }

    public interface IMenuNavigatingObject : INavigatingObject {
        bool AvatarVisible { get; set; }
        MvxObservableCollection<MenuItem> MenuItems { get; }
    }

    public interface INavigatingObject {
        Task NavigateTo<TViewModel>() where TViewModel : IMvxViewModel;
        /// <summary>
        /// The parameter must be a reference type that matches the target view model's
        /// initialization type.
        /// </summary>
        Task NavigateTo<TViewModel, TInitializationParam>(TInitializationParam param) where TViewModel : IMvxViewModel<TInitializationParam> where TInitializationParam : class;
        HideBottomPanel HideBottomPanel { get; set; }
        ShowBottomPanel ShowBottomPanel { get; set; }
        Task<bool> Close();
    }

    public delegate void HideBottomPanel(Action panelHiddenCallback = null);
    public delegate void ShowBottomPanel(bool wrapContent, Action panelShownCallback = null);
    public delegate void WrappedPeekHeight(bool wrap);
}
