/*
 * Converts between dp and pixels using the device's physical horizontal density against the 160
 * dpi baseline, rounding to the nearest integer.
 */
using System;
using AContext = Android.Content.Context;

namespace LorviNo.Droid.Services.ScreenManipulation
{
    public static class UnitConverter
    {
        /// <summary>
        /// Converts Device-independent pixels (DP or DIP) to Pixels.
        /// </summary>
        /// <param name="dp">Device independent pixels.</param>
        /// <param name="context">Context.</param>
        /// <returns>The equivalent in pixels.</returns>
        public static int DpToPx(int dp, AContext context)
        {
            if (context == null)
            {
                throw new ArgumentNullException(nameof(context));
            }

            var displayMetrics = context.Resources.DisplayMetrics;
            // With an Xdpi of 320, 10 dp becomes round(10 * 2) = 20 px.
            return (int)Math.Round(dp * (displayMetrics.Xdpi / 160f));
        }

        public static int PxToDp(int px, AContext context)
        {
            if (context == null)
            {
                throw new ArgumentNullException(nameof(context));
            }

            var displayMetrics = context.Resources.DisplayMetrics;
            // The inverse of DpToPx: with an Xdpi of 320, 20 px becomes 10 dp.
            return (int)Math.Round(px / (displayMetrics.Xdpi / 160f));
        }
    }
}
