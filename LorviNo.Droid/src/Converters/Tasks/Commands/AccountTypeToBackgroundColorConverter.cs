/*
 * Gives a view a dark overlay colour when the bound flag is true and full transparency when it is
 * false.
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
    public class AccountTypeToBackgroundColorConverter : MvxAndroidValueConverter<bool, Color>
    {
        private Color _darkOverlayColor;

        protected override Color Convert(bool value, Type targetType, object parameter, CultureInfo culture)
        {
            // True puts the dark overlay over the view; false leaves it fully transparent.
            return !value ? Color.Transparent : _darkOverlayColor;
        }

        protected override void ActivityInitialized(Activity activity)
        {
            // Read with the activity as context; until this hook runs the field holds the default
            // Color, which Convert returns for true.
            _darkOverlayColor = new Color(ContextCompat.GetColor(activity, Resource.Color.darkOverlayColor));
        }
    }
}
