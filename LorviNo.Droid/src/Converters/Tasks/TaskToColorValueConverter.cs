/*
 * Colours an agent task from its TaskType and an optional bool binding parameter, using resource
 * colours cached as ints in ActivityInitialized. A true parameter gives black for every task type.
 * Otherwise Training gives timeRemaningValueColor and every other type gives labelColor.
 */
using System;
using System.Globalization;
using Android.App;
using Android.Graphics;
using AndroidX.Core.Content;
using LorviNo.Core.Data.Models;
using LorviNo.Core.Models.Tasks;

namespace LorviNo.Droid.Converters.Tasks
{
    public class TaskToColorValueConverter : MvxAndroidValueConverter<AgentTaskLight, Color>
    {
        private int _activeColor;
        private int _black;
        private int _normalColor;
        

        protected override void ActivityInitialized(Activity activity)
        {
            _normalColor = ContextCompat.GetColor(activity, Resource.Color.timeRemaningValueColor);
            _activeColor = ContextCompat.GetColor(activity, Resource.Color.labelColor);
            _black = ContextCompat.GetColor(activity, Resource.Color.black);
        }

        protected override Color Convert(AgentTaskLight value, Type targetType, object parameter, CultureInfo culture)
        {
            // A boxed bool is unboxed into a nullable. Any other parameter, including null, leaves
            // it null, so it behaves like false.
            var convertTaskType = parameter is bool ? (bool?) parameter : null;
            
            // Zero would mean transparent black, but both branches below overwrite it.
            var color = 0;

            if (value.TaskType == TaskType.Training)
            {
                color = _normalColor;

                if (convertTaskType != null && convertTaskType.Value)
                {
                    color = _black;
                }
            }
            else
            {
                color = _activeColor;
                
                if (convertTaskType != null && convertTaskType.Value)
                {
                    color = _black;
                }
            }

            return new Color(color);
        }
    }
}
