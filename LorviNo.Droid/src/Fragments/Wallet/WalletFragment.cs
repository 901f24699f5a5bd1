/*
 * Shows a wallet screen with a horizontal, snapping carousel of wallet items above a vertical list
 * of transactions, both filled through MvvmCross bindings to the view model. Scrolling the
 * carousel makes the first fully visible item the selected wallet, crossfades between four blurred
 * background layers for neighbouring positions, and restyles the collapsing toolbar from that
 * item's wallet type. Clicking an item raises a view model event that smooth-scrolls the carousel
 * to it; that handler is subscribed while the view is built and removed in OnDestroyView. On
 * resume a guide overlay is requested through the messenger until a stored settings flag marks it
 * as shown.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading.Tasks;
using Android.Support.V7.Widget;
using Android.Views;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Droid.Support.V7.RecyclerView;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using LorviNo.Core.Helpers.Settings;
using LorviNo.Core.Messenging.Observers.Base;
using LorviNo.Core.Models.Wallet;
using LorviNo.Core.Services;
using LorviNo.Core.ViewModels.Wallet;
using LorviNo.Droid.Activities.Base;
using LorviNo.Droid.Common.Extensions;
using LorviNo.Droid.Common.Recycler.Decorators;
using LorviNo.Droid.Common.Utilities;
using LorviNo.Droid.Common.Views.GuideView;
using LorviNo.Droid.Converters.Wallet;
using LorviNo.Droid.Fragments.Menu;
using Fragment = Android.Support.V4.App.Fragment;

namespace LorviNo.Droid.Fragments.Wallet
{
    [MvxFadeInOutFragmentPresentation(
        typeof(Core.ViewModels.Main.MainViewModel),
        Resource.Id.content_frame,
        true)]
    public class WalletFragment : BaseMvxFragment<WalletViewModel, string>
    {
        protected override int LayoutId => Resource.Layout.WalletFragment;

        private MvvmCross.Droid.Support.V7.RecyclerView.MvxRecyclerView _recyclerWallet;
        private MvxWalletItemsAdapter _adapterWallet;
        private LinearSmoothScroller _smoothScroller;
        private MvvmCross.Droid.Support.V7.RecyclerView.MvxRecyclerView _recyclerTransactions;
        private MvxWalletTransactionsItemsAdapter _adapterTransactions;
        private Android.Support.Design.Widget.CollapsingToolbarLayout _collapsingToolbarLayout;

        private View _imageBlurAccount;
        private View _imageBlurPrizes;
        private View _imageBlurOutcome;
        private View _imageBlurTax;

        /// <summary>
        /// Position that was first fully visible on the previous handled scroll event; it starts at
        /// 0, the first item, and is compared with the new position to choose which background
        /// crossfade to run.
        /// </summary>
        private int _lastIndex;

        protected override void OnCreateViewInflated(View inflatedView)
        {
            base.OnCreateViewInflated(inflatedView);

            // These setup calls create the adapters that the bindings below target, so they have
            // to run before the binding set is built.
            SetupWalletRecycler(inflatedView);
            SetupTransactionsRecycler(inflatedView);
            SetupWalletBar(inflatedView);

            _imageBlurAccount = inflatedView.FindViewById<View>(Resource.Id.layoutAccountBlur);
            _imageBlurPrizes = inflatedView.FindViewById<View>(Resource.Id.layoutPrizesBlur);
            _imageBlurOutcome = inflatedView.FindViewById<View>(Resource.Id.layoutOutcomeBlur);
            _imageBlurTax = inflatedView.FindViewById<View>(Resource.Id.layoutTaxBlur);

            // Binding
            var bindingSet = this.CreateBindingSet<WalletFragment, WalletViewModel>();
            bindingSet.Bind(_adapterWallet)
                .For(p => p.ItemsSource)
                .To(vm => vm.WalletItems);

            bindingSet.Bind(_adapterWallet)
                .For(p => p.ItemClick)
                .To(vm => vm.WalletItemClickedCommand);

            bindingSet.Bind(_adapterTransactions)
                .For(p => p.ItemsSource)
                .To(vm => vm.WalletTransactions);

            bindingSet.Apply();

            // Turns on nested scrolling for the root view and the transaction list so they can
            // take part in nested scrolling with their parents.
            inflatedView.NestedScrollingEnabled = true;
            _recyclerTransactions.NestedScrollingEnabled = true;
        }

        private void SetupWalletBar(View inflatedView)
        {
            _collapsingToolbarLayout = inflatedView.FindViewById<Android.Support.Design.Widget.CollapsingToolbarLayout>(Resource.Id.collapsingToolbarLayout);
            // White when collapsed and transparent when expanded, so the title only shows once the
            // toolbar has collapsed.
            _collapsingToolbarLayout.SetCollapsedTitleTextColor((int) Android.Graphics.Color.White);
            _collapsingToolbarLayout.SetExpandedTitleColor(Android.Graphics.Color.Transparent.ToArgb());
        }

        private void SetupTransactionsRecycler(View fragmentView)
        {
            _recyclerTransactions = fragmentView.FindViewById<MvvmCross.Droid.Support.V7.RecyclerView.MvxRecyclerView>(Resource.Id.recyclerWalletTransactions);
            _adapterTransactions = new MvxWalletTransactionsItemsAdapter((IMvxAndroidBindingContext)BindingContext);

            _recyclerTransactions.SetAdapter(_adapterTransactions);

            _recyclerTransactions.AddItemDecoration(new MarginDecoration(10));
        }

        private void SetupWalletRecycler(View fragmentView)
        {
            // Recycler setup
            _recyclerWallet = fragmentView.FindViewById<MvxRecyclerView>(Resource.Id.recyclerWallet);
            _adapterWallet = new MvxWalletItemsAdapter((IMvxAndroidBindingContext)BindingContext);

            // Horizontal and not reversed, so position 0 is the leftmost card.
            var layoutManager = new LinearLayoutManager(Context, LinearLayoutManager.Horizontal, false);
            _recyclerWallet.SetLayoutManager(layoutManager);
            _recyclerWallet.SetAdapter(_adapterWallet);

            var screenWidth = ScreenHelper.ScreenMetrics().WidthPixels;
            // Side space is 15% of the screen width, truncated to whole pixels; a 1080-pixel-wide
            // screen gives 162 pixels.
            int padding = (int)(screenWidth * 0.15);

            // List position and padding setup
            _recyclerWallet.AddItemDecoration(new FirstLastItemSpaceDecoration(
                padding, 0, true,
                true));

            //Snap helper setup
            var snapHelper = new LinearSnapHelper();
            // LinearSnapHelper makes the carousel settle with one item centred after a scroll or
            // fling.
            snapHelper.AttachToRecyclerView(_recyclerWallet);

            // One scroller is kept and reused; SmoothScrollToPosition sets its target before each
            // scroll.
            _smoothScroller = new LinearSmoothScroller(Context);

            // RecyclerView event handling
            _recyclerWallet.ScrollChange += WalletRecyclerViewOnScrollChange;

            // Subscribed each time the view is built; OnDestroyView removes it so handlers do not
            // pile up when the view is recreated.
            ViewModel.WalletItemClicked += WalletItemClicked;
        }

        public override void OnDestroyView()
        {
            if (ViewModel != null)
            {
                ViewModel.WalletItemClicked -= WalletItemClicked;
            }

            base.OnDestroyView();
        }

        private void WalletItemClicked(object sender, WalletItem walletItem)
        {
            // The index comes from the same collection bound to the adapter, so it is also the
            // item's position in the carousel.
            var walletItemIndex = ViewModel.WalletItems.IndexOf(walletItem);
            SmoothScrollToPosition(walletItemIndex);
        }

        private void SmoothScrollToPosition(int index)
        {
            _smoothScroller.TargetPosition = index;
            _recyclerWallet.GetLayoutManager().StartSmoothScroll(_smoothScroller);
        }

        private void WalletRecyclerViewOnScrollChange(object o, View.ScrollChangeEventArgs scrollChangeEventArgs)
        {
            LinearLayoutManager layoutManager = (LinearLayoutManager)_recyclerWallet.GetLayoutManager();
            // This returns -1 while no item is completely visible, for example mid-scroll; the
            // guard then leaves the selection and _lastIndex unchanged.
            var index = layoutManager.FindFirstCompletelyVisibleItemPosition();

            if (index < 0)
                return;

            ViewModel.SelectedWallet = ViewModel.WalletItems[index];
            
            // Crossfades run only for moves between neighbouring positions 0 to 3; for example
            // going from 1 to 2 fades the prizes layer into the outcome layer. Any other change,
            // or no change, runs no fade, but _lastIndex is still updated below.
            if(index == 1 && _lastIndex == 0)
                _imageBlurAccount.Crossfade(_imageBlurPrizes);
            else if (index == 0 && _lastIndex == 1)
                _imageBlurPrizes.Crossfade(_imageBlurAccount);
            else if (index == 2 && _lastIndex == 1)
                _imageBlurPrizes.Crossfade(_imageBlurOutcome);
            else if (index == 1 && _lastIndex == 2)
                _imageBlurOutcome.Crossfade(_imageBlurPrizes);
            else if (index == 3 && _lastIndex == 2)
                _imageBlurOutcome.Crossfade(_imageBlurTax);
            else if (index == 2 && _lastIndex == 3)
                _imageBlurTax.Crossfade(_imageBlurOutcome);

            // The toolbar is restyled on every handled scroll event, even when the index did not
            // change.
            SetToolbarAppearance(ViewModel.SelectedWallet);
            
            _lastIndex = index;
        }

        private void SetToolbarAppearance(WalletItem selectedWallet)
        {
            var walletTypeToStringDescription = new WalletTypeToStringDescription();
            var walletTitle = (string) walletTypeToStringDescription.Convert(selectedWallet.WalletType, typeof(Android.Graphics.Color), null, CultureInfo.InvariantCulture);

            var walletTypeToDrawableResource = new WalletTypeToDrawableResource();
            // The converters are called directly rather than through a binding; the resulting
            // drawable id becomes the content scrim, which shows behind the toolbar as it
            // collapses, and RequestLayout then asks for a new layout pass.
            var drawableId = (int)walletTypeToDrawableResource.Convert(selectedWallet.WalletType, typeof(Android.Graphics.Color), null, CultureInfo.InvariantCulture);

            _collapsingToolbarLayout.SetContentScrimResource(drawableId);
            _collapsingToolbarLayout.RequestLayout();
        }

        protected override IEnumerable<IMvxMessageObserver> GetMessageObservers()
        {
            // The wallet guide observer comes first, followed by every observer from the base
            // class.
            yield return new WalletGuideViewMessageObserver(this);

            foreach (var observer in base.GetMessageObservers())
                yield return observer;
        }

        /// <summary>
        /// Being async void, the method returns to the framework at the first await and the rest
        /// runs later with no caller to observe it.
        /// </summary>
        public override async void OnResume()
        {
            base.OnResume();

            // The guide is requested only while the setting is still false; once set, later
            // resumes return here.
            if (LorviNoSettings.IsWalletGuideInitialized)
                return;

            // Wait for animations
            await Task.Delay(500);

            // After a half-second pause, asks for the balance value view to be highlighted with a
            // rectangle, a 30-size white title and two 18-size descriptions, the first in partly
            // transparent white.
            ServicesLocation.Messenger.Publish(GuideViewRequestMessage.CreateShowGuideViewRequestMessage(this, Resource.Id.textViewBalanceValue, GuideView.HighlightShape.Rectangle, true,
                new GuideView.TextAttributes(Core.Resources.UserInterface.GuideView_RewardCollection_Title, 30, Android.Graphics.Color.White, false),
                new GuideView.TextAttributes(Core.Resources.UserInterface.GuideView_RewardCollection_Description_1, 18, new Android.Graphics.Color(255, 255, 255, 180), false),
                new GuideView.TextAttributes(Core.Resources.UserInterface.GuideView_RewardCollection_Description_2, 18, Android.Graphics.Color.White, true)));

            // The flag is set only after the request has been published.
            LorviNoSettings.IsWalletGuideInitialized = true;
        }
    }
}
