/*
 * Base fragment for picking a country from a flag list. It injects the layout views, binds a
 * currency adapter to the view model's Items and ItemSelectedCommand, and attaches a selection
 * helper to the list. When the view model raises SelectedCurrencySet, the list smooth-scrolls to
 * that country, and tapping the surrounding layout runs CloseCommand.
 */
using System;
using Android.OS;
using Android.Views;
using Android.Widget;
using Com.Lilarcor.Cheeseknife;
using MvvmCross.Binding.BindingContext;
using MvvmCross.DroidX.RecyclerView;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using LorviNo.Droid.Common.Recycler.Helpers;
using LorviNo.Droid.Fragments.Wallet;
using LorviNo.Core.Models.Wallet;
using LorviNo.Core.ViewModels.Base;

namespace LorviNo.Droid.Fragments.Base
{
    public abstract class CountryFlagSelectionFragment<TViewModel, TInitParams, TCountry> : BaseMvxFragment<TViewModel, TInitParams> where TViewModel : CountryFlagSelectionViewModel<TInitParams, TCountry> where TInitParams : class where TCountry : ICountry
    {
        [InjectView(Resource.Id.RelativeCurrencies)]
        protected RelativeLayout CurrenciesRelative;

        [InjectView(Resource.Id.RecyclerCurrencies)]
        protected MvxRecyclerView RecyclerCurrencies;

        protected override int LayoutId => Resource.Layout.AuthorizationSelectorFlagFragment;

        protected MvxCurrenciesItemsAdapter AdapterCurrencies;

        protected SelectedCurrencyViewSizeChangeHelper SelectedHelper;

        protected override void OnCreateViewInflated(View inflatedView)
        {
            base.OnCreateViewInflated(inflatedView);

            // Injection must run before the recycler and layout fields below are used, since they
            // are null until then.
            Cheeseknife.Inject(this, inflatedView);

            AdapterCurrencies = new MvxCurrenciesItemsAdapter((IMvxAndroidBindingContext)BindingContext);
            RecyclerCurrencies.SetAdapter(AdapterCurrencies);

            // The helper gets the view model as well as the recycler, and its SmoothScrollTo is
            // what the selection handler uses to reach an item.
            SelectedHelper = new SelectedCurrencyViewSizeChangeHelper(Context, ViewModel);
            SelectedHelper.AttachToRecyclerView(RecyclerCurrencies);

            MvvmCross.Binding.BindingContext.MvxFluentBindingDescriptionSet<CountryFlagSelectionFragment<TViewModel, TInitParams, TCountry>, TViewModel> set = this.CreateBindingSet<CountryFlagSelectionFragment<TViewModel, TInitParams, TCountry>, TViewModel>();
            set.Bind<MvxCurrenciesItemsAdapter>(AdapterCurrencies).For(prop => prop.ItemsSource).To(viewModel => viewModel.Items);
            set.Bind<MvxCurrenciesItemsAdapter>(AdapterCurrencies).For(prop => prop.ItemClick).To(viewModel => viewModel.ItemSelectedCommand);

            // The bindings take effect only once Apply is called.
            set.Apply();

            // The handler is added on every view inflation and removed in OnDestroyView.
            ViewModel.SelectedCurrencySet += ViewModelOnSelectedCurrencySet;

            // A tap on this layout closes the selector.
            CurrenciesRelative.Click += InflatedViewOnClick;
        }

        private void InflatedViewOnClick(object sender, EventArgs eventArgs)
        {
            ViewModel.CloseCommand.Execute();
        }

        public override void OnDestroyView()
        {
            // The view model may be null here, so it is checked before unsubscribing.
            if (ViewModel != null)
            {
                ViewModel.SelectedCurrencySet -= ViewModelOnSelectedCurrencySet;
            }

            base.OnDestroyView();
        }

        private void ViewModelOnSelectedCurrencySet(object sender, TCountry country)
        {
            // IndexOf returns -1 for a country that is not in Items, and then nothing scrolls.
            var index = ViewModel.Items.IndexOf(country);

            if (index == -1)
                return;

            SelectedHelper.SmoothScrollTo(index);
        }
    }
}
