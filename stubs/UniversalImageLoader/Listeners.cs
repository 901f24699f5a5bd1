// Stand-in for Universal Image Loader (Com.Nostra13.Universalimageloader): the loading and
// progress listeners that the app subclasses and implements, and the reason a load failed.
using System;
using Android.Graphics;
using Android.Runtime;
using Android.Views;
using Com.Nostra13.Universalimageloader.Core.Assist;

namespace Com.Nostra13.Universalimageloader.Core.Assist
{
    /// <summary>Why a load failed; the app only passes it on.</summary>
    public class FailReason : Java.Lang.Object
    {
    }
}

namespace Com.Nostra13.Universalimageloader.Core.Listener
{
    /// <summary>A loading listener whose callbacks do nothing until overridden.</summary>
    public class SimpleImageLoadingListener : Java.Lang.Object
    {
        public SimpleImageLoadingListener()
        {
        }

        protected SimpleImageLoadingListener(IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }

        public virtual void OnLoadingStarted(string p0, View p1)
        {
        }

        public virtual void OnLoadingFailed(string p0, View p1, FailReason p2)
        {
        }

        public virtual void OnLoadingComplete(string p0, View p1, Bitmap p2)
        {
        }

        public virtual void OnLoadingCancelled(string p0, View p1)
        {
        }
    }

    public interface IImageLoadingProgressListener : IJavaObject
    {
        void OnProgressUpdate(string p0, View p1, int p2, int p3);
    }
}
