/*
 * Picks a task command's background: white when false, and otherwise a green whose shade depends
 * on the binding parameter. Both greens are loaded from resources in the activity hook.
 */
using System;
using System.Globalization;
using Android.App;
using Android.Content;
using Android.Graphics;
using AndroidX.Core.Content;
using MvvmCross.UI;
using LorviNo.Core.Data.Models;

namespace LorviNo.Droid.Converters.Tasks.Commands
{
    public class BoolToTaskCommandBackgroundColorConverter : MvxAndroidValueConverter<bool, Color>
    {
        private Color _mainGreenColor;
        private Color _quarantineGreenColor;

        protected override Color Convert(bool value, Type targetType, object parameter, CultureInfo culture)
        {
            // With a TaskType parameter, Individual tasks get the quarantine green and every other
            // type gets the main green. A null or non-TaskType parameter falls through to the main
            // green below.
            if (parameter is TaskType taskType)
            {
                var isIndividualTask = taskType == TaskType.Individual;
                var color = isIndividualTask ? _quarantineGreenColor : _mainGreenColor;

                return !value ? Color.White : color;
            }

            return !value ? Color.White : _mainGreenColor;
        }

        protected override void ActivityInitialized(Activity activity)
        {
            _mainGreenColor = new Color(ContextCompat.GetColor(activity, Resource.Color.mainGreenColor));
            _quarantineGreenColor = new Color(ContextCompat.GetColor(activity, Resource.Color.quarantineGreenColor));
        }
    }
}
