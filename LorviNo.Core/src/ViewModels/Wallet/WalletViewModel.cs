/*
 * Shows wallet balances and transaction lists. Three wallet tiles are built up front, and
 * selecting one, through the SelectedWallet setter or the click command, starts an async reload.
 * The reload fetches all transactions from the wallet service into a shared cache, filters them by
 * the selected wallet's type, replaces the bound list, and updates the wallet's sum and currency.
 * It then inserts default rows at the top. Each step compares the captured selection with the
 * current one, so a load overtaken by a newer selection stops without touching the list.
 */
using MvvmCross.Commands;
using MvvmCross.ViewModels;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using MvvmCross;
using LorviNo.Core.Commands.Wallet;
using LorviNo.Core.Configuration;
using LorviNo.Core.Models.Wallet;
using LorviNo.Core.Services.Settings;
using LorviNo.Core.Services.Tasks;
using LorviNo.Core.ViewModels.Base;
using LorviNo.Networking.ApiInterfaces;

namespace LorviNo.Core.ViewModels.Wallet
{
    public class WalletViewModel : BaseApplicationMvxViewModel<string>
    {
        #region DI

        private readonly IWalletService _walletService;

        #endregion

        public const int DefaultPopupDuration = 3 * 1000;
        /// <summary>
        /// Raised by WalletItemClickedCommand with the newly selected wallet, after its reload has
        /// been started.
        /// </summary>
        public event EventHandler<WalletItem> WalletItemClicked;

        private WalletItem _selectedWallet;
        private bool _isPayPalConnected;

        /// <summary>
        /// Last successful fetch of all transactions, shared by every wallet type and filtered per
        /// type on each load.
        /// </summary>
        private List<WalletTransaction> _transactions;

        #region Bindable  

        public WalletItem SelectedWallet
        {
            get => _selectedWallet;
            set
            {
                // SetProperty returns true only when the value changes, so choosing the already
                // selected wallet does not reload.
                if (SetProperty(ref _selectedWallet, value)) ReloadTransactions();
            }
        }

        /// <summary>
        /// Set only by LoadData after a non-null list is shown, so it can lag behind SelectedWallet
        /// while a load runs.
        /// </summary>
        private WalletItem _boundWallet;

        public WalletItem BoundWallet
        {
            get => _boundWallet;
            set => SetProperty(ref _boundWallet, value);
        }

        public bool IsPayPalConnected
        {
            get => _isPayPalConnected;
            set
            {
                _isPayPalConnected = value;
                RaisePropertyChanged(() => IsPayPalConnected);
            }
        }

        public MvxObservableCollection<WalletItem> WalletItems { get; }
        public MvxObservableCollection<TransactionItem> WalletTransactions { get; }

        #endregion

        #region TaskBinding

        public WalletViewModel(IWalletService walletService)
        {
            _walletService = walletService;

            WalletItems = new MvxObservableCollection<WalletItem>();
            WalletTransactions = new MvxObservableCollection<TransactionItem>();

            // Account, Prizes and Outgoing tiles are created; no Tax tile is added here.
            WalletItems.Add(
                new WalletItem(this)
                {
                    WalletType = WalletItem.Type.Account
                });

            WalletItems.Add(
                new WalletItem(this)
                {
                    WalletType = WalletItem.Type.Prizes
                });

            WalletItems.Add(
                new WalletItem(this)
                {
                    WalletType = WalletItem.Type.Outgoing
                });

            // This assignment already starts the first reload; Prepare later assigns the same
            // first item, which SetProperty ignores.
            SelectedWallet = WalletItems[0];
        }

        /// <summary>
        /// Async void, so callers cannot await it; a load that finishes after the selection has
        /// changed is discarded.
        /// </summary>
        private async void ReloadTransactions()
        {
            // Captured so the default rows are skipped if another wallet was selected during the
            // load.
            var wallet = SelectedWallet;
            switch (SelectedWallet.WalletType)
            {
                case WalletItem.Type.Account:
                    await LoadAccountTransactions();
                    break;

                case WalletItem.Type.Outgoing:
                    await LoadOutgoingTransactions();
                    break;

                case WalletItem.Type.Prizes:
                    await LoadPrizeTransactions();
                    break;

                case WalletItem.Type.Tax:
                    await LoadTaxTransactions();
                    break;
            }

            if (wallet != SelectedWallet) return;

            await LoadDefaultItems();
        }

        public override void Prepare(string parameter)
        {
            SelectedWallet = WalletItems.FirstOrDefault();
        }

        private Task LoadDefaultItems()
        {
            // Insert position: with PayPal withdrawal enabled, the payout row lands at 0 and the
            // date separator at 1; otherwise the separator is at 0. Both sit above the loaded
            // transactions.
            var index = 0;

            // Load payment method if PayPal withdrawality was enabled. 
            if (InstanceConfig.Current.PayPalWithdrawEnabled)
            {
                WalletTransactions.Insert(index++, new TransactionPayPalPayout
                {
                    OpenPaymentMethodCommand = OpenPaymentMenuCommand,
                    IsPayPalConnected = false
                });
            }

            WalletTransactions.Insert(index, new TransactionDateSeparator { Date = DateTime.Now });

            return Task.FromResult(true);
        }

        /// <summary>
        /// Completes at once without changing the list, so for a Tax wallet only the default rows
        /// are inserted above the current items.
        /// </summary>
        private Task LoadTaxTransactions()
        {
            return Task.FromResult(true);
        }

        private async Task LoadPrizeTransactions()
        {
            if (!await LoadTransactionsData()) return;

            // A failed request leaves _transactions from the last success; if none ever succeeded,
            // LoadData gets null and the list is emptied.
            LoadData(_transactions?.Where(t => t.Type == TransactionType.Prize).ToList());
        }

        private async Task LoadOutgoingTransactions()
        {
            if (!await LoadTransactionsData()) return;

            LoadData(_transactions?.Where(t => t.Type == TransactionType.OutgoingBalance).ToList());
        }

        private void LoadData(IList<WalletTransaction> transactions)
        {
            // On null the sum and currency keep their previous values and the list is emptied.
            if (transactions == null)
            {
                WalletTransactions.Clear();
                return;
            }

            // Example: amounts 10 and 5.5 give a sum of 15.5. The currency comes from the first
            // transaction in upper case, or PLN when the filtered list is empty.
            SelectedWallet.Sum = transactions.Sum(t => t.Amount);
            SelectedWallet.CurrencyName = transactions.FirstOrDefault()?.CurrencyIsoName.ToUpper() ?? "PLN";
            WalletTransactions.Clear();
            WalletTransactions.AddRange(transactions);
            BoundWallet = SelectedWallet;
            // Raised explicitly because SetProperty stays silent when the same wallet is assigned
            // again, and bindings must still see the new Sum and CurrencyName.
            RaisePropertyChanged(() => BoundWallet);
        }

        private async Task LoadAccountTransactions()
        {
            if (!await LoadTransactionsData()) return;

            // The account wallet shows every cached transaction without filtering.
            LoadData(_transactions);
        }

        /// <summary>
        /// False when the selected wallet changed while the request ran, so its result is not
        /// shown.
        /// </summary>
        private async Task<bool> LoadTransactionsData()
        {
            var wallet = SelectedWallet;
            var transactions = await _walletService.GetTransactions();
            if (transactions.IsSuccess)
            {
                _transactions = transactions.Results.Transactions;
            }

            return wallet == SelectedWallet;
        }

        public IMvxCommand WalletItemClickedCommand
        {
            get
            {
                // A new command is built on every read of this property.
                return new MvxCommand<WalletItem>(wi =>
                {
                    SelectedWallet = wi;
                    WalletItemClicked?.Invoke(this, SelectedWallet);
                });
            }
        }

        #endregion

        public ICommand OpenPaymentMenuCommand => new OpenPaymentMenuCommandBuilder(this).BuildCommand();
    }
}
