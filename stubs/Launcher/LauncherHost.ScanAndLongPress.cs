// Stand-in for the phone's camera in front of a barcode and for a long press on a list item: the
// launcher holds a code up to the camera source that the app's scanner screen started, whose
// detector gets it as from the camera's frames, and long-presses an item of a list.
using System;
using Android.Gms.Vision;
using Android.Gms.Vision.Barcodes;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace LorviNo.Launcher
{
    public partial class LauncherHost
    {
        /// <summary>Shows the scanner's camera an EAN-13 barcode with that code.</summary>
        public void Scan(string code)
        {
            var camera = CameraSource.Running ?? throw new InvalidOperationException("No scanner is open.");
            var items = new SparseArray();
            items.Put(0, new Barcode(code, BarcodeFormat.Ean13));
            camera.Detector.Deliver(items);
            Settle();
        }

        /// <summary>Long-presses the item at that position of a list.</summary>
        public void Hold(string id, int position)
        {
            var view = Find(id);
            AndroidHost.RunOnMain(() =>
            {
                switch (view)
                {
                    case AdapterView list:
                        list.PerformItemLongClick(list.ItemViews()[position], position, list.GetItemIdAtPosition(position));
                        break;
                    case ViewGroup group:
                        group.GetChildAt(position).PerformLongClick();
                        break;
                }
            });
            Settle();
        }
    }
}
