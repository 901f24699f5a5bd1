/*
 * Picks the background drawable for one selectable item in a rating control from the option's rate
 * type. Score and star types get fixed backgrounds, while satisfaction items get one of five face
 * drawables chosen by their position relative to the middle of the scale. Drawables are loaded
 * from the current top activity, found through a provider resolved from the MvvmCross IoC
 * container in the constructor.
 */
using Android.Content;
using Android.Graphics.Drawables;
using AndroidX.Core.Content;
using MvvmCross;
using MvvmCross.Converters;
using MvvmCross.Platforms.Android;
using LorviNo.Core.Models.Tasks;
using LorviNo.Core.Models.Tasks.Command;


namespace LorviNo.Droid.Converters.Tasks.Commands
{
    public class RateOptionToBackgroundConverter
        : MvxValueConverter<RateSelectableOption, Drawable>
    {
        private readonly IMvxAndroidCurrentTopActivity _topActivity;

        public RateOptionToBackgroundConverter()
        {
            // The IoC container must be set up before the converter is built; the activity itself
            // is read at each conversion rather than stored.
            _topActivity = Mvx.IoCProvider.Resolve<IMvxAndroidCurrentTopActivity>();
        }

        /// <summary>
        /// Value must not be null. None and unknown rate types share the same background.
        /// </summary>
        protected override Drawable Convert(RateSelectableOption value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            switch (value.RateType)
            {
                case RateType.None:
                    return ContextCompat.GetDrawable(_topActivity.Activity, Resource.Drawable.rate_background);
                case RateType.NetPromoter:
                    return ContextCompat.GetDrawable(_topActivity.Activity, Resource.Drawable.rate_score_background);
                case RateType.Customer:
                    return ContextCompat.GetDrawable(_topActivity.Activity, Resource.Drawable.rate_star_background);
                // Satisfaction items are scored against the middle position, MaxRating / 2 with
                // integer division.
                case RateType.Satisfation:
                    var drawable = ContextCompat.GetDrawable(_topActivity.Activity, Resource.Drawable.rate_satisfaction_neutral);
                    // Example: MaxRating 10 gives a middle of 5, so position 3 or lower is very
                    // bad, 4 bad, 5 neutral, 6 good and 7 or more very good.
                    var maxRating = value.MaxRating / 2;
                    // These checks are mutually exclusive, so their order does not change the
                    // result.
                    if (value.Position == maxRating)
                    {
                        drawable = ContextCompat.GetDrawable(_topActivity.Activity, Resource.Drawable.rate_satisfaction_neutral);
                    }
                    if (value.Position == maxRating - 1)
                    {
                        drawable = ContextCompat.GetDrawable(_topActivity.Activity, Resource.Drawable.rate_satisfaction_sad);
                    }
                    // With an odd MaxRating such as 5 the middle is 2, so position 0 or lower is
                    // very sad, 1 sad, 2 neutral, 3 happy and 4 or more very happy.
                    if (value.Position <= maxRating - 2)
                    {
                        drawable = ContextCompat.GetDrawable(_topActivity.Activity, Resource.Drawable.rate_satisfaction_very_sad);
                    }
                    if (value.Position == maxRating + 1)
                    {
                        drawable = ContextCompat.GetDrawable(_topActivity.Activity, Resource.Drawable.rate_satisfaction_happy);
                    }
                    if (value.Position >= maxRating + 2)
                    {
                        drawable = ContextCompat.GetDrawable(_topActivity.Activity, Resource.Drawable.rate_satisfaction_very_happy);
                    }
                    // Every integer position matches exactly one of the five checks, so the
                    // drawable returned here always comes from one of them.
                    return drawable;
                default:
                    return ContextCompat.GetDrawable(_topActivity.Activity, Resource.Drawable.rate_background);
            }
        }
    }

}
