/*
 * Colors a validation state: true gives the good color and false the wrong color, both read from
 * resources in the activity hook.
 */
using System;
using System.Globalization;
using Android.App;
using Android.Content;
using AndroidX.Core.Content;
using MvvmCross.UI;

namespace LorviNo.Droid.Converters.Tasks.Commands
{
    public class BoolToValidatedColorConverter : MvxAndroidValueConverter<bool, Android.Graphics.Color>
    {
        private int _goodColor;
        private int _wrongColor;

        protected override Android.Graphics.Color Convert(bool value, Type targetType, object parameter, CultureInfo culture)
        {
            if (!value)
                return new Android.Graphics.Color(_wrongColor);

            return new Android.Graphics.Color(_goodColor);
        }

        /// <summary>
        /// This stores raw ARGB ints from the resources, and Convert wraps them in a new Color on
        /// each call, so they must be set before the first conversion.
        /// </summary>
        protected override void ActivityInitialized(Activity activity)
        {
            _wrongColor = ContextCompat.GetColor(activity, Resource.Color.colorWrong);
            _goodColor = ContextCompat.GetColor(activity, Resource.Color.colorGood);
        }
    }
}
