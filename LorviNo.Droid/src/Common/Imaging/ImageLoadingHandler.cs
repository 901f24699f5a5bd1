/*
 * Universal Image Loader listener that cross-fades between a progress view and an image view. When
 * loading starts, the progress view fades in and the image fades out. Completion, failure and
 * cancellation all reverse this. Each fade uses 350 as its duration and Invisible as the state of
 * the view being hidden.
 */
using System;
using Android.Graphics;
using Android.Runtime;
using Android.Views;
using Com.Nostra13.Universalimageloader.Core.Assist;
using Com.Nostra13.Universalimageloader.Core.Listener;
using LorviNo.Droid.Common.Extensions;

namespace LorviNo.Droid.Common.Imaging
{
    internal class ImageLoadingHandler : SimpleImageLoadingListener
    {
        private readonly View _imageView;
        private readonly View _progressView;

        /// <summary>
        /// The Java bridge uses this constructor to wrap an existing object. Both view fields stay
        /// null with it.
        /// </summary>
        public ImageLoadingHandler(IntPtr handle, JniHandleOwnership transfer)
            : base(handle, transfer)
        {
        }

        public ImageLoadingHandler(View progressView, View imageView)
        {
            _progressView = progressView;
            _imageView = imageView;
        }

        public override void OnLoadingCancelled(string p0, View p1)
        {
            base.OnLoadingCancelled(p0, p1);
            HideProgressBar();
        }

        public override void OnLoadingComplete(string p0, View p1, Bitmap p2)
        {
            base.OnLoadingComplete(p0, p1, p2);
            HideProgressBar();
        }

        public override void OnLoadingFailed(string p0, View p1, FailReason p2)
        {
            base.OnLoadingFailed(p0, p1, p2);
            HideProgressBar();
        }

        public override void OnLoadingStarted(string p0, View p1)
        {
            base.OnLoadingStarted(p0, p1);
            ShowProgressBar();
        }

        private void ShowProgressBar()
        {
            // Only the progress view is null-checked; the image view is used directly, so it must
            // be given.
            _progressView?.FadeIn(350);
            _imageView.FadeOut(ViewStates.Invisible, 350);
        }

        private void HideProgressBar()
        {
            _progressView?.FadeOut(ViewStates.Invisible, 350);
            _imageView.FadeIn(350);
        }
    }
}
