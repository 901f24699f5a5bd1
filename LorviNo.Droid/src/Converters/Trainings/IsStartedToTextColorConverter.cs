/*
 * Colours a training's text by whether it has started: false gives black, and true gives the
 * blueMainColor resource. That resource is cached as an int in ActivityInitialized and wrapped in
 * a new Color on each call.
 */
using System;
using System.Globalization;
using Android.App;
using Android.Graphics;
using AndroidX.Core.Content;

namespace LorviNo.Droid.Converters.Trainings
{
    public class IsStartedToTextColorConverter : MvxAndroidValueConverter<bool, Color>
    {
        private int _isStartedColor;
        
        protected override Color Convert(bool value, Type targetType, object parameter, CultureInfo culture)
        {
            if (!value)
            {
                return Color.Black;
            }

            return new Color(_isStartedColor);
        }

        protected override void ActivityInitialized(Activity activity)
        {
            _isStartedColor = ContextCompat.GetColor(activity, Resource.Color.blueMainColor);
        }
    }
}
