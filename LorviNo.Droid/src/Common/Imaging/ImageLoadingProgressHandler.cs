/*
 * Universal Image Loader progress listener that receives progress updates and ignores them. The
 * handle constructor lets the Java bridge wrap an existing instance.
 */
using Android.Runtime;
using Android.Views;
using Com.Nostra13.Universalimageloader.Core.Listener;
using Java.Lang;

namespace LorviNo.Droid.Common.Imaging
{
    internal class ImageLoadingProgressHandler : Object, IImageLoadingProgressListener
    {
        // Constructors
        public ImageLoadingProgressHandler(System.IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer)
        {
        }

        public ImageLoadingProgressHandler()
        {
        }


        public void OnProgressUpdate(string p0, View p1, int p2, int p3)
        {
        }
    }
}
