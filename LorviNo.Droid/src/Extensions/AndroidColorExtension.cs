/*
 * Darkens a color by scaling each RGB channel by factor and truncating, so R 200 at 0.8 gives 160;
 * the result is opaque.
 */
using Android.Graphics;

namespace LorviNo.Droid.Extensions
{
    public static class AndroidColorExtension
    {
        public static Color Darken(this Color color, float factor)
        {
            int r = (int)(color.R * factor);
            int g = (int)(color.G * factor);
            int b = (int)(color.B * factor);
            return new Color(r, g, b);
        }
    }
}
