/*
 * Drives a barcode scanning screen that works in one of two modes, chosen by the navigation
 * parameter. Without a callback, a scanned code closes the screen and is published as a
 * BarcodeScannedMessage. With a callback, the screen stays open, each code is awaited through the
 * callback, and LockScanner is set while that call runs. A failed scan, or the manual command,
 * opens a numeric prompt, and accepted text from it goes down the same BarcodeScanned path.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using Acr.UserDialogs;
using MvvmCross;
using MvvmCross.Commands;
using MvvmCross.ViewModels;
using LorviNo.Core.Interfaces;
using LorviNo.Core.Resources;
using LorviNo.Core.Services;
using LorviNo.Core.ViewModels.Base;

namespace LorviNo.Core.ViewModels.Scanner
{
    public class BarcodeScanningViewModel : BaseApplicationMvxViewModel<Func<string, Task<bool>>>
    {
        private readonly IUserDialogs _userDialogs;
        private readonly IUtilitiesService _utilitiesService;

        /// <summary>
        /// True once Prepare has received a non-null callback, meaning the screen stays open across
        /// scans.
        /// </summary>
        public bool ContinousScan => OnScanned != null;

        /// <summary>
        /// Set only around the awaited callback in BarcodeScanned; the callback's boolean result is
        /// not read here.
        /// </summary>
        public bool LockScanner { get; set; }

        public BarcodeScanningViewModel(IUserDialogs userDialogs, IUtilitiesService utilitiesService)
        {
            _userDialogs = userDialogs;
            _utilitiesService = utilitiesService;
        }

        public override void Prepare(Func<string, Task<bool>> parameter)
        {
            base.Prepare(parameter);
            OnScanned = parameter;
        }

        public void BarcodeScanFailed()
        {
            ManualBarcodeTypeIn(true);
        }

        public async void BarcodeScanned(string barcode)
        {
            if (OnScanned is null)
            {
                // Closes before publishing, so subscribers receive the code after this screen has
                // been dismissed.
                await Close();

                ServicesLocation.Messenger.Publish(new BarcodeScannedMessage(this, barcode));
            }
            else
            {
                LockScanner = true;
                await OnScanned(barcode);
                LockScanner = false;
            }
        }

        public IMvxCommand ManualBarcodeTypeInCommand => new MvxCommand(() => ManualBarcodeTypeIn());

        /// <summary>
        /// When scanFailed is true, an explanatory message is added to the prompt; otherwise it
        /// shows only the title and placeholder.
        /// </summary>
        private async void ManualBarcodeTypeIn(bool scanFailed = false)
        {
            var promptConfig = new PromptConfig
            {
                AndroidStyleId = Mvx.IoCProvider.Resolve<IResourceHelper>().TaskInProgressConfirmDialogStyle,
                Title = UserInterface.Ean_ManualInput_Prompt,
                Placeholder = UserInterface.Ean_ManualInput_Placeholder,
                OkText = UserInterface.Dialog_Ok,
                CancelText = UserInterface.Dialog_Cancel,
                InputType = InputType.DecimalNumber,
            };

            if (scanFailed)
            {
                promptConfig.Message = UserInterface.Ean_ManualInput_Prompt_Message;
            }

            var result = await _userDialogs.PromptAsync(promptConfig);

            if (result.Ok)
            {
                // Waits 200 ms after the prompt returns, before the keyboard is hidden and the
                // value is handed on.
                await Task.Delay(200);
                _utilitiesService.HideKeyboard();
                BarcodeScanned(result.Value);
            }
        }

        /// <summary>
        /// Callback supplied through Prepare; null selects the close-and-publish mode.
        /// </summary>
        private Func<string, Task<bool>> OnScanned;
    }
}
