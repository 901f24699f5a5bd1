/*
 * Runs one of two actions depending on whether the device's API level is at least the given level;
 * the action for the newer level may be null.
 */
using System;
using Android.OS;

namespace LorviNo.Droid.Common.Extensions
{
    public static class AndroidExtensions
    {
        public static void OnSdk(BuildVersionCodes apiLevel, System.Action beforeApi, System.Action onOrAfterApi)
        {
            if ((int)Build.VERSION.SdkInt >= (int)apiLevel)
            {
                onOrAfterApi?.Invoke();
            }
            else
            {
                beforeApi();
            }
        }
    }
}
