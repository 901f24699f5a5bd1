/*
 * Adapter for wallet item cards. Every cell uses one view type and one layout, and each cell is
 * resized into a square whose size comes from the screen width.
 */
using Android.Runtime;
using Android.Util;
using Android.Views;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using LorviNo.Droid.Adapters;
using LorviNo.Droid.Common.Utilities;

namespace LorviNo.Droid.Fragments.Wallet
{
    public class MvxWalletItemsAdapter : BaseAdapter
    {
 
        public MvxWalletItemsAdapter(IMvxAndroidBindingContext bindingContext) : base(bindingContext)
        {
        }

        public override int GetItemViewType(int position)
        {
            // Every position reports type 0, so all rows share the single layout inflated below.
            return 0;
        }

        protected override View InflateViewForHolder(ViewGroup parent, int viewType, IMvxAndroidBindingContext bindingContext)
        {
            // attachToRoot is false because the RecyclerView attaches the view itself.
            return bindingContext.BindingInflate(Resource.Layout.cell_wallet_item, parent, false);
        }
        public override void OnBindViewHolder(AndroidX.RecyclerView.Widget.RecyclerView.ViewHolder holder, int position)
        {
            base.OnBindViewHolder(holder, position);

            // Runs after the base binding, and each time a holder is bound. With a 1080-pixel-wide
            // screen, 1080 × 0.7 = 756, giving a 756 × 756 square; the cast truncates fractions.
            DisplayMetrics screenDimens = ScreenHelper.ScreenMetrics();
            holder.ItemView.LayoutParameters.Width = (int)(screenDimens.WidthPixels * 0.7);
            // Height is also taken from the width, which keeps the cell square.
            holder.ItemView.LayoutParameters.Height = (int)(screenDimens.WidthPixels * 0.7);
    
        }
    }
}
