/*
 * Carries a scanned barcode string through the MvvmCross messenger, along with the object that
 * published it.
 */
using MvvmCross.Plugin.Messenger;

namespace LorviNo.Core.ViewModels.Scanner
{
    public class BarcodeScannedMessage : MvxMessage
    {
        public string Barcode { get; }

        public BarcodeScannedMessage(object sender, string barcode) : base(sender)
        {
            Barcode = barcode;
        }
    }
}
