/*
 * Adapter for the wallet activity list, which mixes transactions, date separators and payout
 * entries. GetItemViewType returns a layout resource id for each item. InflateViewForHolder
 * inflates whatever id it receives, so the view type also serves as the layout to inflate.
 */
using LorviNo.Core.Models.Wallet;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using Android.Util;
using Android.Views;
using LorviNo.Networking.ApiInterfaces;
using Java.Text;
using Java.Util;
using LorviNo.Droid.Adapters;

namespace LorviNo.Droid.Fragments.Wallet
{
    public class MvxWalletTransactionsItemsAdapter : BaseAdapter
    {


        public MvxWalletTransactionsItemsAdapter( IMvxAndroidBindingContext bindingContext) : base(bindingContext)
        {
        }

        public override int GetItemViewType(int position)
        {
            object transaction = GetItem(position);
            switch (transaction)
            {
                case WalletTransaction walletTransaction:
                    {
                        // Output, Input and Bonus share the activity cell. Any other Type value
                        // breaks out of the switch and reaches the final return.
                        switch (walletTransaction.Type)
                        {
                            case TransactionType.Output:

                            case TransactionType.Input:
                            case TransactionType.Bonus:
                                return Resource.Layout.cell_wallet_activity;

                        }
                        break;
                    }
                case TransactionDateSeparator _:
                    return Resource.Layout.cell_wallet_date_separator;
                case TransactionPayPalPayout _:
                    return Resource.Layout.cell_wallet_paypal_payout;
                case TransactionJaltedexPayout _:
                    return Resource.Layout.cell_wallet_jaltedex_payout;
              
            }
            // An item that matches no case gets view type 0, and that 0 is then passed to
            // BindingInflate as the layout id.
            return 0;
        }
     
        protected override View InflateViewForHolder(ViewGroup parent, int viewType, IMvxAndroidBindingContext bindingContext)
        {
            // viewType here is the layout id chosen in GetItemViewType.
            return bindingContext.BindingInflate(viewType, parent, false);
        }
    }
}
