/*
 * Maps a task state to a colour in one of two modes, chosen by the binding parameter. When the
 * parameter is a boxed true, a reduced mapping applies: Reservation and ReservationActive give
 * mainGreenColor, ToCorrect gives toCorrectColor, and every other state gives the
 * timeRemaningValueColor resource, so nothing throws. Otherwise a full switch assigns each state a
 * resource colour. All colours are read in ActivityInitialized and kept as packed ints.
 */
using System;
using System.Globalization;
using Android.App;
using Android.Graphics;
using AndroidX.Core.Content;
using LorviNo.Core.Data.Models;

namespace LorviNo.Droid.Converters.Tasks
{
    public class TaskStateToColorConverter : MvxAndroidValueConverter<TaskState, Color>
    {
        private int _activeColor;
        private int _availableColor;
        private int _disabledColor;
        private int _normalColor;
        private int _reservationColor;
        private int _toCorrectColor;
        private int _trainingColor;

        protected override void ActivityInitialized(Activity activity)
        {
            // Available and active states both read labelColor, so they render the same.
            _availableColor = ContextCompat.GetColor(activity, Resource.Color.labelColor);
            _activeColor = ContextCompat.GetColor(activity, Resource.Color.labelColor);
            _disabledColor = ContextCompat.GetColor(activity, Resource.Color.disabledColor);
            _trainingColor = ContextCompat.GetColor(activity, Resource.Color.trainingColor);
            _toCorrectColor = ContextCompat.GetColor(activity, Resource.Color.toCorrectColor);
            _reservationColor = ContextCompat.GetColor(activity, Resource.Color.mainGreenColor);
            // Only the reduced branch below reads this colour.
            _normalColor = ContextCompat.GetColor(activity, Resource.Color.timeRemaningValueColor);
        }

        protected override Color Convert(TaskState value, Type targetType, object parameter, CultureInfo culture)
        {
            // A parameter that is false, null or not a bool takes the full switch. For example,
            // the string "true" is not a bool, so it does not select the reduced mode.
            if (parameter is bool convertToNormalColor && convertToNormalColor)
            {
                // Only these two states get green here. NowPossible and YouCanGoTitle, which are
                // green in the full switch, fall through to the normal colour.
                if (value == TaskState.Reservation || value == TaskState.ReservationActive)
                {
                    return new Color(_reservationColor);
                }

                if (value == TaskState.ToCorrect)
                {
                    return new Color(_toCorrectColor);
                }

                return new Color(_normalColor);
            }
            else
            {
                // AvailableSoon has no case here, so in this branch it throws. The reduced branch
                // above does not. The location states that the task button acts on (reserve, go,
                // start, resume) and the one a cancel sets share their task states' colours.
                switch (value)
                {
                    case TaskState.Disabled:

                        return new Color(_disabledColor);

                    case TaskState.Available:
                    case TaskState.ReservationAvailable:
                    case TaskState.ReceiventSelected:

                        return new Color(_availableColor);

                    case TaskState.ToCorrect:

                        return new Color(_toCorrectColor);

                    case TaskState.InProgress:
                    case TaskState.CanResume:

                        return new Color(_activeColor);

                    case TaskState.Finished:

                        return new Color(_disabledColor);

                    case TaskState.Training:

                        return new Color(_trainingColor);
                    
                    case TaskState.Reservation:
                    case TaskState.ReservationActive:
                    case TaskState.NowPossible:
                    case TaskState.YouCanGoTitle:
                        return new Color(_reservationColor);

                    default:
                        throw new ArgumentOutOfRangeException(nameof(value), value, null);
                }
            }
        }
    }
}
