/*
 * Replaces a progress bar's indeterminate drawable with a circular spinner tinted through a SrcIn
 * color filter.
 */
using Android.Graphics;
using Android.Widget;
using AndroidX.Core.Content;
using AndroidX.SwipeRefreshLayout.Widget;

namespace LorviNo.Droid.Extensions
{
    public static class ProgressBarExtension
    {
        public static void SetupIndeterminate(this ProgressBar progressBar)
        {
            progressBar.Indeterminate = true;
            progressBar.IndeterminateDrawable = new CircularProgressDrawable(progressBar.Context);

            // The tint comes from the secondaryColor resource in the bar's own context; SrcIn
            // keeps the drawable's shape and replaces its color.
            progressBar.IndeterminateDrawable.SetColorFilter(new Color(ContextCompat.GetColor(progressBar.Context, Resource.Color.secondaryColor)), PorterDuff.Mode.SrcIn);

        }

        public static void SetupIndeterminate(this ProgressBar progressBar, Color tintColor)
        {
            // A null bar is ignored without any change.
            if (progressBar == null)
            {
                return;
            }

            progressBar.Indeterminate = true;
            progressBar.IndeterminateDrawable = new CircularProgressDrawable(progressBar.Context);

            progressBar.IndeterminateDrawable.SetColorFilter(tintColor, PorterDuff.Mode.SrcIn);
        }
    }
}
