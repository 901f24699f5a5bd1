/*
 * Requests a wallet payout and routes the user according to the response. A success shows the
 * PayPal-connected popup for a fixed time and then hides the blur. An error equal to the PayPal
 * 404 resource text opens the user profile screen. Any other error shows an error toast.
 */
using System;
using System.Threading.Tasks;
using LorviNo.Core.Commands.Base;
using LorviNo.Core.Data.DataStructures;
using LorviNo.Core.Messenging.Messages.Base;
using LorviNo.Core.Messenging.Messages.Main;
using LorviNo.Core.Resources;
using LorviNo.Core.Services;
using LorviNo.Core.Services.Tasks;
using LorviNo.Core.ViewModels.Popups;
using LorviNo.Core.ViewModels.Settings;
using LorviNo.Core.ViewModels.Wallet;
using LorviNo.Networking.Models.Responses;

namespace LorviNo.Core.Commands
{
    public class WithdrawPayPalCommand : AsyncGuardedCommandBuilder
    {
        private readonly PaymentMenuViewModel _paymentMenuViewModel;
        private IWalletService _walletService;

        /// <summary>
        /// In milliseconds, so 3000 means three seconds. The same value sets both the popup's
        /// duration and the wait before the blur is hidden.
        /// </summary>
        public const int DefaultPopupDuration = 3000;

        public WithdrawPayPalCommand(PaymentMenuViewModel paymentMenuViewModel, IWalletService walletService)
        {
            _paymentMenuViewModel = paymentMenuViewModel;
            _walletService = walletService;
        }

        protected override async Task ExecuteCommandAction()
        {
            Response response = await _walletService.Payout();

            if (response.IsSuccess)
            {
                await _paymentMenuViewModel.NavigateTo<PayPalConnectedViewModel, DurationPresentationData>(new DurationPresentationData(DefaultPopupDuration));
                // Waits as long as the popup is shown, so HideBlurMvxMessage is published only
                // after that time has passed.
                await Task.Delay(DefaultPopupDuration);
                ServicesLocation.Messenger.Publish(new HideBlurMvxMessage(this));
            }
            else if (response.ErrorMessages.Equals(UserInterface.PayPalWithdraw_404))
            {
                // The 404 resource text itself is passed as the profile screen's parameter.
                await _paymentMenuViewModel.NavigateTo<UserProfileViewModel, string>(UserInterface.PayPalWithdraw_404);
            }
            else
            {
                ServicesLocation.Messenger.Publish(new ToastMvxMessage(this, response.FormattedErrorMessages, ToastMvxMessage.ToastStyle.Error, ToastDuration.Long, false, false));
            }
        }
    }
}
