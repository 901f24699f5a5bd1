/*
 * RecyclerView scroll listener that pauses FFImageLoading work while the user drags the list and
 * resumes it when the list comes to rest.
 */
using System;
using Android.Runtime;
using AndroidX.RecyclerView.Widget;
using FFImageLoading;

namespace LorviNo.Droid.Common.Views.Listeners
{
    public class FFImageLoadingPauseRecyclerViewScrollingListener : RecyclerView.OnScrollListener
    {
        public FFImageLoadingPauseRecyclerViewScrollingListener()
        {
        }

        public FFImageLoadingPauseRecyclerViewScrollingListener(IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }

        public override void OnScrollStateChanged(RecyclerView recyclerView, int newState)
        {
            base.OnScrollStateChanged(recyclerView, newState);
            // Settling after a fling matches neither case, so the paused state set by dragging
            // lasts until the list becomes idle.
            switch (newState)
            {
                case RecyclerView.ScrollStateIdle:
                    ImageService.Instance.SetPauseWork(false, false);
                    break;
                case RecyclerView.ScrollStateDragging:
                    ImageService.Instance.SetPauseWork(true, false);
                    break;
            }
        }
    }
}
