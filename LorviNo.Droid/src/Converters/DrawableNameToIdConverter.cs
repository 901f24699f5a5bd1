/*
 * Turns a drawable resource name into its integer resource ID by looking it up at runtime in the
 * current top activity's package.
 */
using System;
using System.Globalization;
using Android.App;
using MvvmCross;
using MvvmCross.Converters;
using MvvmCross.Platforms.Android;

namespace LorviNo.Droid.Converters
{
    public class DrawableNameToIdConverter : MvxValueConverter<string, int>
    {
        private IMvxAndroidCurrentTopActivity _contextProvider;

        public DrawableNameToIdConverter()
        {
            _contextProvider = Mvx.IoCProvider.Resolve<IMvxAndroidCurrentTopActivity>();
        }

        protected override int Convert (string value, Type targetType, object parameter, CultureInfo culture)
        {
            var packageName = _contextProvider.Activity.PackageName;
            
            // The name is lowercased first to match Android resource names, so "Arrow" looks up
            // "arrow"; GetIdentifier returns 0 when no such drawable exists, and a null name
            // throws here.
            return _contextProvider.Activity.Resources.GetIdentifier(value.ToLowerInvariant(), "drawable", packageName);
        }
        
    }
}
