/*
 * Chooses a trailing icon for a task. Unfinished tasks get the gold next icon. Finished ones get a
 * white left arrow when not yet rated, a done icon when accepted, and three circles otherwise.
 */
using System.Globalization;
using LorviNo.Core.Models.Tasks;

namespace LorviNo.Droid.Converters.Tasks
{
    public class TaskToTimeOrFinishedIconValueConverter : MvvmCross.Converters.MvxValueConverter<TaskModelLight, int>
    {
        protected override int Convert(TaskModelLight value, System.Type targetType, object parameter, CultureInfo culture)
        {
            if (value.IsFinished)
            {
                // NotRatedYet is checked before WasAccepted, so a task flagged as both gets the
                // arrow.
                if (value.NotRatedYet)
                {
                    return Resource.Drawable.icon_24px_arrow_white_left;
                }
                
                if (value.WasAccepted)
                {
                    return Resource.Drawable.icon_24px_done;
                }    
                
                return Resource.Drawable.icon_24px_threecircles;
            }

            return Resource.Drawable.icon_24px_btn_next_gold;
        }
    }
}
