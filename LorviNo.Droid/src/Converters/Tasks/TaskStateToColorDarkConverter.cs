/*
 * Maps a task state to a darker variant of its resource colour, or to transparent. Available,
 * Finished and Training pass their colours to the Darken extension with 0.85f. Disabled, ToCorrect
 * and InProgress give Color.Transparent.
 */
using System;
using System.Globalization;
using Android.App;
using Android.Graphics;
using AndroidX.Core.Content;
using LorviNo.Core.Data.Models;
using LorviNo.Droid.Extensions;

namespace LorviNo.Droid.Converters.Tasks
{
    public class TaskStateToColorDarkConverter : MvxAndroidValueConverter<TaskState, Color>
    {
        private int _activeColor;
        private int _availableColor;
        private int _disabledColor;
        private int _trainingColor;

        protected override void ActivityInitialized(Activity activity)
        {
            _availableColor = ContextCompat.GetColor(activity, Resource.Color.labelColor);
            _activeColor = ContextCompat.GetColor(activity, Resource.Color.labelColor);
            _disabledColor = ContextCompat.GetColor(activity, Resource.Color.disabledColor);
            _trainingColor = ContextCompat.GetColor(activity, Resource.Color.trainingColor);
        }

        protected override Color Convert(TaskState value, Type targetType, object parameter, CultureInfo culture)
        {
            switch (value)
            {
                case TaskState.Disabled:
                    return Color.Transparent;

                case TaskState.Available:
                    return new Color(_availableColor).Darken(0.85f);

                case TaskState.ToCorrect:
                case TaskState.InProgress:
                    return Color.Transparent;

                // Finished shares the disabled colour and is darkened with it.
                case TaskState.Finished:
                    return new Color(_disabledColor).Darken(0.85f);

                case TaskState.Training:
                    return new Color(_trainingColor).Darken(0.85f);

                default:
                    // States such as CanResume, Reservation and AvailableSoon reach this branch
                    // and throw, so binding one of them to this converter fails at conversion.
                    throw new ArgumentOutOfRangeException(nameof(value), value, null);
            }
        }
    }
}
