/*
 * Wraps a selection flag in a ColorDrawable background: the enabled color from resources when
 * true, and white when false.
 */
using System;
using System.Globalization;
using Android.Graphics.Drawables;
using Android.Content;
using Android.App;
using Android.Graphics;
using AndroidX.Core.Content;
using MvvmCross.UI;

namespace LorviNo.Droid.Converters.Tasks.Commands
{
    public class SelectedToBackgroundColorConverter : MvxAndroidValueConverter<bool, ColorDrawable>
    {
        private int _enabledColor;

        protected override ColorDrawable Convert(bool value, Type targetType, object parameter, CultureInfo culture)
        {
            var color = value ? new Color(_enabledColor) : Color.White;
            return new ColorDrawable(color);
        }

        /// <summary>
        /// The enabled color is read only here, so a selection converted before this hook runs gets
        /// the field's default value.
        /// </summary>
        protected override void ActivityInitialized(Activity activity)
        {
            _enabledColor = ContextCompat.GetColor(activity, Resource.Color.colorEnabled);
        }
    }
}
