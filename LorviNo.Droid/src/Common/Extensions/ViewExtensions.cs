using Android.Graphics;
using Android.Views;

namespace LorviNo.Droid.Common.Extensions
{
    public static class ViewExtensions
    {
        private const int CrossfadeDuration = 300;

        /// <summary>
        /// Draws the view as it is laid out now into a new ARGB_8888 bitmap of the view's size.
        /// </summary>
        public static Bitmap TakeScreenShot(this View view)
        {
            var bitmap = Bitmap.CreateBitmap(view.Width, view.Height, Bitmap.Config.Argb8888);
            var canvas = new Canvas(bitmap);
            view.Draw(canvas);

            return bitmap;
        }

        /// <summary>
        /// Shows the view and brings it from transparent to opaque over the duration, in
        /// milliseconds.
        /// </summary>
        public static void FadeIn(this View view, int duration)
        {
            view.Animate().Cancel();
            view.Alpha = 0f;
            view.Visibility = ViewStates.Visible;
            view.Animate().Alpha(1f).SetDuration(duration).Start();
        }

        /// <summary>
        /// Fades the view out over the duration, in milliseconds, and then gives it the end state;
        /// its opacity is restored, so showing it again shows it whole.
        /// </summary>
        public static void FadeOut(this View view, ViewStates endState, int duration)
        {
            view.Animate().Cancel();
            view.Animate().Alpha(0f).SetDuration(duration).WithEndAction(() =>
            {
                view.Visibility = endState;
                view.Alpha = 1f;
            }).Start();
        }

        /// <summary>
        /// Fades this view out and the other view in at the same time; this view ends invisible
        /// and keeps its place in the layout.
        /// </summary>
        public static void Crossfade(this View view, View other)
        {
            other.FadeIn(CrossfadeDuration);
            view.FadeOut(ViewStates.Invisible, CrossfadeDuration);
        }

        /// <summary>
        /// Sets the drawable of that name as the background. The name may carry the "res:" prefix
        /// and the file extension that image bindings use, so "res:payment_vouchers.png" and
        /// "payment_vouchers" give the same drawable; an empty name or one no drawable has clears
        /// the background.
        /// </summary>
        public static void SetBackground(this View view, string drawableName)
        {
            var name = drawableName ?? string.Empty;
            if (name.StartsWith("res:"))
            {
                name = name.Substring("res:".Length);
            }

            name = System.IO.Path.GetFileNameWithoutExtension(name);
            var resourceId = string.IsNullOrEmpty(name)
                ? 0
                : view.Resources.GetIdentifier(name, "drawable", view.Context.PackageName);
            view.SetBackgroundResource(resourceId);
        }
    }
}
