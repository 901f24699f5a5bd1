/*
 * Converts degrees to radians; e.g. 180 gives π.
 */
using System;

namespace LorviNo.Core.Utils
{
    public static class MathUtils
    {
        public static double Deg2Rad(double deg)
        {
            return (Math.PI / 180) * deg;
        }
    }
}
