/*
 * Size-change helper for a horizontal list of flag cards. It scales a card container and its flag
 * image and reports the snapped position to the view model. Normal items are half the parent's
 * width, and the start and end spacing comes from the screen width.
 */
using System.Collections.Generic;
using Android.Content;
using Android.Views;
using LorviNo.Core.ViewModels.Base;
using LorviNo.Droid.Common.Imaging;

namespace LorviNo.Droid.Common.Recycler.Helpers
{
    public class SelectedCurrencyViewSizeChangeHelper : SelectedViewSizeChangeHelper
    {
        private readonly ICountryFlagSelectionViewModel _countryFlagSelectionViewModel;

        public SelectedCurrencyViewSizeChangeHelper(Context context, ICountryFlagSelectionViewModel countryFlagSelectionViewModel)
            : base(context)
        {
            _countryFlagSelectionViewModel = countryFlagSelectionViewModel;
        }

        protected override IEnumerable<View> GetScalableViewsList(ViewGroup view)
        {
            // Either value is null when the parent is null or has no view with that id; such nulls
            // are yielded as they are.
            yield return view?.FindViewById<View>(Resource.Id.card_flag_main_container);
            yield return view?.FindViewById<FlagImageView>(Resource.Id.flag_image);
        }

        protected override void ViewSelectionChanged(int position)
        {
            _countryFlagSelectionViewModel.CountrySelected(position);
        }

        protected override int SizeForNormalItem(ViewGroup parent, View view, int position)
        {
            return parent.Width / 2;
        }

        protected override int CalculateSizeOfOffsetForFirstAndLastItem()
        {
            // On a 1080 px wide screen, size is 1080 * 0.2 + 40 = 256, and the offset is (540 -
            // 128) / 2 = 206 px.
            var size = (int)(Context.Resources.DisplayMetrics.WidthPixels * .2 + 40);
            return (Context.Resources.DisplayMetrics.WidthPixels / 2 - size / 2) / 2;
        }
    }
}
