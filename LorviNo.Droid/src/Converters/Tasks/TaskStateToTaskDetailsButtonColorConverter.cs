/*
 * Gives a task-details button its colour from a TaskModelLight. The colour returned depends on the
 * task's TaskType: Training gives the timeRemaningValueColor resource, and every other type gives
 * the labelColor resource. ActivityInitialized reads twelve resource colours into int fields, each
 * of which holds zero until then.
 */
using System;
using System.Globalization;
using Android.App;
using Android.Graphics;
using AndroidX.Core.Content;
using Color = Android.Graphics.Color;
using LorviNo.Core.Models.Tasks;
using LorviNo.Core.Data.Models;

namespace LorviNo.Droid.Converters.Tasks
{
    public class
        TaskStateToTaskDetailsButtonColorConverter : MvxAndroidValueConverter<TaskModelLight, Color>
    {
        /// <summary>
        /// These are packed ARGB ints. The explicit zero equals the default and would read as fully
        /// transparent black before ActivityInitialized runs.
        /// </summary>
        private int _activeColor = 0;
        private int _black = 0;
        private int _cyclicalColor = 0;
        private int _disabledColor = 0;
        private int _finisedRejected = 0;
        private int _finishedAcceted = 0;
        private int _infoColor = 0;
        private int _normalColor = 0;
        private int _priorityColor = 0;
        private int _rateColor = 0;
        private int _reservationColor = 0;
        private int _trainingColor = 0;

        protected override void ActivityInitialized(Activity activity)
        {
            _normalColor = ContextCompat.GetColor(activity, Resource.Color.timeRemaningValueColor);
            _cyclicalColor = ContextCompat.GetColor(activity, Resource.Color.cyclicalColor);
            _priorityColor = ContextCompat.GetColor(activity, Resource.Color.priorityButtonColor);
            _rateColor = ContextCompat.GetColor(activity, Resource.Color.rateButtonColor);
            _infoColor = ContextCompat.GetColor(activity, Resource.Color.infoButtonColor);
            _activeColor = ContextCompat.GetColor(activity, Resource.Color.labelColor);
            _disabledColor = ContextCompat.GetColor(activity, Resource.Color.disabledColor);
            // This field is read from the taskEndLayoutColor resource, not from trainingColor.
            _trainingColor = ContextCompat.GetColor(activity, Resource.Color.taskEndLayoutColor);
            _black = ContextCompat.GetColor(activity, Resource.Color.black);
            _finishedAcceted = ContextCompat.GetColor(activity, Resource.Color.finishedTaskAcceptedState);
            _finisedRejected = ContextCompat.GetColor(activity, Resource.Color.finishedTaskRejectedState);
            _reservationColor = ContextCompat.GetColor(activity, Resource.Color.mainGreenColor);
        }

        protected override Color Convert(TaskModelLight value, Type targetType, object parameter, CultureInfo culture)
        {
            var state = value.TaskState;
            
            // Only a boxed true swaps in the selected location's state. False, null or a non-bool
            // parameter keeps TaskState.
            if (parameter is bool convertTaskState && convertTaskState)
            {
                state = value.SelectedLocationTaskState;
            }
            
            var color = _normalColor;

            // Example: a Training task gives timeRemaningValueColor, and a Photo task gives
            // labelColor.
            if (value.TaskType == TaskType.Training)
            {
                color = _normalColor;
            }
            else
            {
                color = _activeColor;
            }

            return new Color(color);
        }
    }
}
