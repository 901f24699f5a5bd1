/*
 * Maps an enabled flag to the enabled or disabled color from the app resources. Both colors are
 * stored as ints in the activity hook.
 */
using System;
using System.Globalization;
using Android.App;
using Android.Content;
using Android.Graphics;
using AndroidX.Core.Content;
using MvvmCross.UI;

namespace LorviNo.Droid.Converters.Tasks.Commands
{
    public class EnabledToColorConverter : MvxAndroidValueConverter<bool, Color>
    {
        private int _disabledColor;
        private int _enabledColor;
        protected override Color Convert(bool value, Type targetType, object parameter, CultureInfo culture)
        {
            if (!value)
                return new Color(_disabledColor);

            return new Color(_enabledColor);
        }

        /// <summary>
        /// Until this hook runs, both ints keep their default value, and Convert would wrap that
        /// value in a Color.
        /// </summary>
        protected override void ActivityInitialized(Activity activity)
        {
            _enabledColor = ContextCompat.GetColor(activity, Resource.Color.colorEnabled);
            _disabledColor = ContextCompat.GetColor(activity, Resource.Color.colorDisabled);
        }
    }
}
