/*
 * Maps a task state to a faint tint. The switch picks a resource colour cached in
 * ActivityInitialized, and the alpha is then overwritten so the colour becomes mostly transparent.
 * Several states share one tint: Disabled, Finished and AvailableSoon use disabledColor, and
 * Reservation, ReservationActive, NowPossible and YouCanGoTitle use mainGreenColor. Colours are
 * stored as packed ints and wrapped in a new Color on each call.
 */
using System;
using System.Globalization;
using Android.App;
using Android.Graphics;
using AndroidX.Core.Content;
using LorviNo.Core.Data.Models;

namespace LorviNo.Droid.Converters.Tasks
{
    public class TaskStateToAlphaColorConverter : MvxAndroidValueConverter<TaskState, Color>
    {
        private int _activeColor;
        private int _availableColor;
        private int _disabledColor;
        private int _reservationColor;
        private int _toCorrectColor;
        private int _trainingColor;

        protected override void ActivityInitialized(Activity activity)
        {
            // labelColor is loaded into both the available and the active field, so those states
            // get the same tint. Pointing either field at another resource would set them apart.
            _availableColor = ContextCompat.GetColor(activity, Resource.Color.labelColor);
            _activeColor = ContextCompat.GetColor(activity, Resource.Color.labelColor);
            _disabledColor = ContextCompat.GetColor(activity, Resource.Color.disabledColor);
            _trainingColor = ContextCompat.GetColor(activity, Resource.Color.trainingColor);
            _toCorrectColor = ContextCompat.GetColor(activity, Resource.Color.toCorrectColor);
            _reservationColor = ContextCompat.GetColor(activity, Resource.Color.mainGreenColor);
        }

        protected override Color Convert(TaskState value, Type targetType, object parameter, CultureInfo culture)
        {
            // A fresh struct is made on each call, so setting its alpha below never changes the
            // cached ints.
            Color result;
            switch (value)
            {
                case TaskState.Reservation:
                case TaskState.ReservationActive:
                case TaskState.NowPossible:
                case TaskState.YouCanGoTitle:
                    result = new Color(_reservationColor);
                    break;
                
                case TaskState.Disabled:
                    result = new Color(_disabledColor);
                    break;
                
                case TaskState.Available:
                case TaskState.ReservationAvailable:
                case TaskState.ReceiventSelected:
                    result = new Color(_availableColor);
                    break;
                
                case TaskState.ToCorrect:
                    result = new Color(_toCorrectColor);
                    break;
                
                case TaskState.InProgress:
                case TaskState.CanResume:
                    result = new Color(_activeColor);
                    break;
                
                case TaskState.Finished:
                    result = new Color(_disabledColor);
                    break;
                
                case TaskState.Training:
                    result = new Color(_trainingColor);
                    break;
                
                case TaskState.AvailableSoon:
                    result = new Color(_disabledColor);
                    break;
                
                // Unlisted states throw rather than returning a default tint. The location states
                // that the task button acts on (reserve, go, start, resume) and the one a cancel sets
                // share their task states' tints.
                default:
                    throw new ArgumentOutOfRangeException(nameof(value), value, null);
            }

            // Replaces the resource's alpha with 25 on the 0–255 scale, about 10% opacity. For
            // example, an opaque 0xFF4CAF50 becomes 0x194CAF50.
            result.A = 25;

            return result;
        }
    }
}
