/*
 * Maps a task state to a label colour: InProgress and ToCorrect share the labelColor resource,
 * Finished gives white, and every other state throws ArgumentOutOfRangeException.
 */
using System;
using System.Globalization;
using Android.App;
using Android.Graphics;
using AndroidX.Core.Content;
using LorviNo.Core.Data.Models;

namespace LorviNo.Droid.Converters.Tasks
{
    public class MyLorviNoToLabelColorConverter : MvxAndroidValueConverter<TaskState, Color>
    {
        /// <summary>
        /// Stores the packed colour int from ContextCompat.GetColor, which is wrapped in a new
        /// Color on each conversion.
        /// </summary>
        private int _activeColor;

        protected override void ActivityInitialized(Activity activity)
        {
            _activeColor = ContextCompat.GetColor(activity, Resource.Color.labelColor);
        }

        protected override Color Convert(TaskState value, Type targetType, object parameter, CultureInfo culture)
        {
            switch (value)
            {
                case TaskState.InProgress:
                case TaskState.ToCorrect:
                    return new Color(_activeColor);

                case TaskState.Finished:
                    
                    return Color.White;
                
                default:
                    // Any state other than the three handled above, such as Available, throws here
                    // instead of getting a fallback colour.
                    throw new ArgumentOutOfRangeException(nameof(value), value, null);
            }
        }
    }
}
