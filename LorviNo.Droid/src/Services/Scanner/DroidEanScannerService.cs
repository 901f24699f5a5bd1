/*
 * Scans barcodes by navigating to BarcodeScanningViewModel, in one of two modes. The awaitable
 * Scan subscribes to BarcodeScannedMessage and completes with the first barcode that arrives, then
 * disposes its subscription. The callback Scan hands the caller's function to the view model and
 * returns nothing. Both modes request camera and storage permission first, and only the camera
 * result decides whether scanning goes ahead.
 */
using System;
using System.Threading.Tasks;
using MvvmCross;
using MvvmCross.Navigation;
using MvvmCross.Plugin.Messenger;
using Plugin.Permissions;
using Plugin.Permissions.Abstractions;
using LorviNo.Core.Exceptions;
using LorviNo.Core.Services;
using LorviNo.Core.Services.Scanner;
using LorviNo.Core.ViewModels.Scanner;

namespace LorviNo.Droid.Services.Scanner
{
    /// <summary>
    /// Droid ean scanner service.
    /// </summary>
    public class DroidEanScannerService : IEanScannerService
    {
        private readonly IMvxNavigationService _mvxNavigationService;

        /// <summary>
        /// Set only while an awaitable scan is in progress; EanDeliveryAction ignores messages
        /// while it is null.
        /// </summary>
        private TaskCompletionSource<string> _eanObtainedTaskCompletionSource;
        /// <summary>
        /// Kept so the subscription can be disposed once the barcode has arrived.
        /// </summary>
        private MvxSubscriptionToken _token;

        public DroidEanScannerService(IMvxNavigationService mvxNavigationService)
        {
            _mvxNavigationService = mvxNavigationService;
        }

        private void EanDeliveryAction(BarcodeScannedMessage barcodeScannedMessage)
        {
            // TrySetResult lets later messages pass without throwing once the first barcode has
            // completed the task.
            _eanObtainedTaskCompletionSource?.TrySetResult(barcodeScannedMessage.Barcode);
        }

        /// <inheritdoc />
        public async Task<string> Scan()
        {
            // The storage result is requested but never checked.
            var permissions = await CrossPermissions.Current.RequestPermissionsAsync(Permission.Camera, Permission.Storage);

            if (permissions[Permission.Camera] != PermissionStatus.Granted)
            {
                throw new PermissionNeededException();
            }

            // Subscribing and creating the completion source before navigating means a barcode
            // published as soon as the scanner opens is still captured.
            _token = ServicesLocation.Messenger.Subscribe<BarcodeScannedMessage>(EanDeliveryAction);

            _eanObtainedTaskCompletionSource = new TaskCompletionSource<string>();

            // No callback is passed here; the result comes back through the messenger subscription
            // instead.
            await _mvxNavigationService.Navigate<BarcodeScanningViewModel, Func<string, Task<bool>>>(null);
            // There is no timeout: the task completes only when a BarcodeScannedMessage arrives.
            var eanCode = await _eanObtainedTaskCompletionSource.Task;
            _eanObtainedTaskCompletionSource = null;

            _token.Dispose();

            return eanCode;
        }

        /// <inheritdoc />
        public async void Scan(Func<string, Task<bool>> onItemScanned)
        {
            // As an async void method, the caller cannot await an exception from here, so a denied
            // camera permission ends the scan without navigating.
            var permissions = await CrossPermissions.Current.RequestPermissionsAsync(Permission.Camera, Permission.Storage);

            if (permissions[Permission.Camera] != PermissionStatus.Granted)
            {
                return;
            }

            await _mvxNavigationService.Navigate<BarcodeScanningViewModel, Func<string, Task<bool>>>(onItemScanned);
        }
    }
}
