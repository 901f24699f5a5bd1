/*
 * Converts pixels to dp by dividing by display density and truncating, so 45 px at density 2 gives
 * 22.
 */
using Android.App;
using Android.Content;

namespace LorviNo.Droid.Extensions
{
    public static class AndroidUtils
    {
        public static int ToDp(this float px) => (int)(px / Application.Context.Resources.DisplayMetrics.Density);

        public static int ToDp(this int px) => ((float) px).ToDp();
    }
}
