/*
 * Colours a task counter: any positive count gives black, while zero and negative counts give the
 * toolbarIconColor resource, which ActivityInitialized reads.
 */
using System;
using System.Globalization;
using Android.App;
using Android.Graphics;
using AndroidX.Core.Content;
using MvvmCross;
using MvvmCross.Converters;
using MvvmCross.Platforms.Android;

namespace LorviNo.Droid.Converters.Tasks
{
    public class TasksCountToColorValueConverter : MvxAndroidValueConverter<int, Color>
    {
        /// <summary>
        /// Holds the default Color value until ActivityInitialized sets it, so a zero count
        /// converted earlier would get that default.
        /// </summary>
        private Color _grey;

        protected override Color Convert(int value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value > 0)
            {
                return Color.Black;
            }

            return _grey;
        }

        protected override void ActivityInitialized(Activity activity)
        {
            _grey = new Color(ContextCompat.GetColor(activity, Resource.Color.toolbarIconColor));
        }
    }
}
