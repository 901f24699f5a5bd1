/*
 * Colors a user indicator main green when active and the blue button color when not. Both colors
 * are resolved from resources once an activity is available.
 */
using System.Drawing;
using Android.App;
using AndroidX.Core.Content;


namespace LorviNo.Droid.Converters
{
    public class UserActiveToColor : MvxAndroidValueConverter<bool, Android.Graphics.Color>
    {
        /// <summary>
        /// Both stay 0, a fully transparent color, until ActivityInitialized runs.
        /// </summary>
        private int _current;
        private int _notCurrent;
        
        protected override void ActivityInitialized(Activity activity)
        {
            _current = ContextCompat.GetColor(activity, Resource.Color.mainGreen);
            _notCurrent = ContextCompat.GetColor(activity, Resource.Color.blueButtonColor);
        }

        protected override Android.Graphics.Color Convert(bool value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return new Android.Graphics.Color(value ? _current : _notCurrent);
        }
    }
}
