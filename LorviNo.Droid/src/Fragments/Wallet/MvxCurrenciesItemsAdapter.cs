/*
 * Binds currency items into a recycler using a single layout and makes each item a square sized
 * from the screen width.
 */
using Android.Util;
using Android.Views;
using AndroidX.RecyclerView.Widget;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Binding.Views;
using LorviNo.Droid.Adapters;
using LorviNo.Droid.Common.Utilities;

namespace LorviNo.Droid.Fragments.Wallet
{
    public class MvxCurrenciesItemsAdapter : BaseAdapter
    {
        public MvxCurrenciesItemsAdapter(IMvxAndroidBindingContext bindingContext) : base(bindingContext)
        {
        }

        /// <summary>
        /// The layout resource id is the view type, and InflateViewForHolder passes it straight to
        /// BindingInflate.
        /// </summary>
        public override int GetItemViewType(int position)
        {
            return Resource.Layout.item_currency;
        }

        protected override View InflateViewForHolder(ViewGroup parent, int viewType,
            IMvxAndroidBindingContext bindingContext)
        {
            return bindingContext.BindingInflate(viewType, parent!, false);
        }

        /// <summary>
        /// The side length is 20% of the screen width plus 40 px, truncated to an int. For example,
        /// a 1080 px screen gives 216 + 40 = 256 px, and both width and height are set to it on
        /// every bind.
        /// </summary>
        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            base.OnBindViewHolder(holder, position);
            var displayMetrics = ScreenHelper.ScreenMetrics();
            var width = (int)(displayMetrics.WidthPixels * 0.2 + 40);
            holder.ItemView.LayoutParameters.Width = width;
            holder.ItemView.LayoutParameters.Height = width;
        }
    }
}
