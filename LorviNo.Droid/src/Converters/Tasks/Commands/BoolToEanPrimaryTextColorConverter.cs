/*
 * Maps a boolean to a text colour: false gives black and true gives gray, both taken from the
 * built-in Android Color constants. ActivityInitialized loads the mainGreenColor resource into a
 * field through the activity's context.
 */
using System;
using System.Globalization;
using Android.App;
using Android.Graphics;
using AndroidX.Core.Content;

namespace LorviNo.Droid.Converters.Tasks.Commands
{
    public class BoolToEanPrimaryTextColorConverter : MvxAndroidValueConverter<bool, Color>
    {
        private Color _mainGreenColor;

        protected override Color Convert(bool value, Type targetType, object parameter, CultureInfo culture)
        {
            if (!value)
            {
                return Color.Black;
            }
            
            return Color.Gray;
        }

        protected override void ActivityInitialized(Activity activity)
        {
            _mainGreenColor = new Color(ContextCompat.GetColor(activity, Resource.Color.mainGreenColor));
        }
    }
}
