/*
 * Linear snap helper that passes the view it would snap to to a handler each time the snap view is
 * looked up, then returns that view.
 */
using System;
using Android.Views;
using AndroidX.RecyclerView.Widget;
using View = Android.Views.View;

namespace LorviNo.Droid.Common.Recycler.Helpers
{
    public class LorviNoSnapHelper : LinearSnapHelper
    {
        public EventHandler<View> SnapViewFound { get; set; }

        public override View FindSnapView(RecyclerView.LayoutManager layoutManager)
        {
            SnapViewFound?.Invoke(this, base.FindSnapView(layoutManager));
            return base.FindSnapView(layoutManager);
        }
    }
}
