/*
 * Backs a payment menu. Prepare starts a background lookup of the user's PayPal email through the
 * settings service, which is resolved from the IoC container. Four bound commands are built from
 * builders that receive this view model, and the withdrawal command also gets the wallet service.
 */
using System.Windows.Input;
using MvvmCross;
using LorviNo.Core.Commands;
using LorviNo.Core.Commands.Wallet;
using LorviNo.Core.Services.Settings;
using LorviNo.Core.Services.Tasks;
using LorviNo.Core.ViewModels.Base;

namespace LorviNo.Core.ViewModels.Wallet
{
    public class PaymentMenuViewModel : BaseApplicationMvxViewModel<string>
    {
        #region DI

        private IWalletService _walletService;

        #endregion

        private string _payPalEmail;

        public PaymentMenuViewModel(IWalletService walletService)
        {
            _walletService = walletService;
        }

        public override void Prepare()
        {
            base.Prepare();

            // GetEmail is async void, so Prepare returns before the email arrives.
            GetEmail();
        }

        private async void GetEmail()
        {
            // Cleared first so a previously shown email disappears while the request runs; on
            // failure it stays empty.
            PayPalEmail = string.Empty;

            var userInfo = await Mvx.IoCProvider.Resolve<ISettingsService>().GetUserInfo();

            if (userInfo.IsSuccess)
            {
                PayPalEmail = userInfo.Results.EmailPayPal;
            }
        }

        public string PayPalEmail
        {
            get => _payPalEmail;
            set => SetProperty(ref _payPalEmail, value);
        }

        /// <summary>
        /// Each read builds a fresh command.
        /// </summary>
        public ICommand OpenVouchersCommand => new OpenVouchersCommandBuilder(this).BuildCommand();

        public ICommand OpenDiscountsCommand => new OpenDiscountsCommandBuilder(this).BuildCommand();

        public ICommand OpenPrizesCommand => new OpenPrizesCommandBuilder(this).BuildCommand();

        public ICommand WithdrawPayPalCommand => new WithdrawPayPalCommand(this, _walletService).BuildCommand();
    }
}
