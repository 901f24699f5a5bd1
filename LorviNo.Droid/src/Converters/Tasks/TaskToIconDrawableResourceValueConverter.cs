/*
 * Picks a drawable id for a task's icon in stages. When InstanceConfig splits locations into
 * tasks, each non-training task gets either the left arrow (in progress) or the orange location
 * icon, and the method returns there. Otherwise a ToCorrect task returns the gold next icon. After
 * that, in-progress tasks get the left arrow, cyclical tasks the cyclic icon, and the rest an icon
 * chosen by TaskType.
 */
using System.Globalization;
using LorviNo.Core.Models.Tasks;
using LorviNo.Core.Configuration;
using LorviNo.Core.Data.Models;

namespace LorviNo.Droid.Converters.Tasks
{
    public class TaskToIconDrawableResourceValueConverter : MvvmCross.Converters.MvxValueConverter<TaskModelLight, int>
    {
        protected override int Convert(TaskModelLight value, System.Type targetType, object parameter, CultureInfo culture)
        {
            // Training tasks skip this branch even with the setting on. They reach the type switch
            // and, if they are not in progress, cyclical or ToCorrect, get the training icon.
            if (InstanceConfig.Current.SplitLocationsIntoTasks && value.TaskType != TaskType.Training)
            {
                if (value.IsInProgress)
                {
                    return Resource.Drawable.icon_24px_arrow_left;
                }
                else
                {
                    return Resource.Drawable.icon_32px_location_orange;
                }
            }
            else
            {
                // Example: with the setting off, a ToCorrect task that is also in progress gets
                // the gold next icon, because this check runs before the in-progress one.
                if (value.TaskState == TaskState.ToCorrect)
                {
                    return Resource.Drawable.icon_24px_btn_next_gold;
                }
            }
            
            
            // Reached only when the split setting is off or the task is Training.
            if (value.IsInProgress)
            {
                return Resource.Drawable.icon_24px_arrow_left;
            }

            // Cyclical tasks get the cyclic icon whatever their type.
            if (value.IsCyclical)
            {
                return Resource.Drawable.icon_24px_cyclic_task_black;
            }
            
            // Example: with the setting off, a Photo task that is Available, not in progress and
            // not cyclical gets the black camera icon.
            switch (value.TaskType)
            {
                case TaskType.GeoLocation:
                case TaskType.GeoLocationGift:
                    return Resource.Drawable.icon_24px_position_black;
                
                case TaskType.Training:
                    return Resource.Drawable.icon_24px_training;
                
                case TaskType.SimpleQuestion:
                    return Resource.Drawable.icon_24px_question_black;
                
                case TaskType.Photo:
                    return Resource.Drawable.icon_24px_camera_black;
                
                case TaskType.TeaserPhoto:
                    return Resource.Drawable.icon_24px_compare_black;
                
                case TaskType.OpenQuestion:
                    return Resource.Drawable.icon_16px_open_question_black;
                
                case TaskType.Tolerance:
                    return Resource.Drawable.icon_24px_searchtask_black;
                
                case TaskType.Survey:
                    return Resource.Drawable.icon_24px_multipleanswers_black;
                
                case TaskType.eCoupon:
                    return Resource.Drawable.icon_24px_vocuher_black;
                
                case TaskType.Video:
                    return Resource.Drawable.icon_24px_video_black;
                
                case TaskType.SimpleAction:
                    return Resource.Drawable.icon_24px_burst_black;
                
                case TaskType.EAN:
                    return Resource.Drawable.icon_24px_barcode_black;
                
                case TaskType.MysteryShopper:
                    return Resource.Drawable.icon_24px_mystery_shopper;

                case TaskType.iBeacon:
                    return Resource.Drawable.ibeacon_black;

                // Packshot shares the voucher icon with eCoupon.
                case TaskType.Packshot:
                    return Resource.Drawable.icon_24px_vocuher_black;
                
                case TaskType.Scanner:
                    return Resource.Drawable.icon_24px_scanner_black;
                
                case TaskType.ProductPlacement:
                    return Resource.Drawable.product_placement;

                case TaskType.GiftCode:
                    return Resource.Drawable.icon_gift_black_24dp;
                
                // Unlisted types fall back to the same position icon as GeoLocation instead of
                // throwing.
                default:
                    return Resource.Drawable.icon_24px_position_black;
            }
        }
    }
}
