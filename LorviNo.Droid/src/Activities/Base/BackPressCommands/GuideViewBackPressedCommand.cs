/*
 * Takes the back press when a guide is shown in the activity: it dismisses the guide and reports
 * the press as handled, so the steps after it are skipped.
 */
using System.Threading.Tasks;
using Android.App;
using LorviNo.Droid.Common.Views.GuideView;

namespace LorviNo.Droid.Activities.Base.BackPressCommands
{
    /// <summary>
    /// Back dismisses a shown guide first.
    /// </summary>
    public class GuideViewBackPressedCommand : IBackPressedCommand
    {
        private readonly Activity _activity;

        public GuideViewBackPressedCommand(Activity activity)
        {
            _activity = activity;
        }

        public Task<bool> OnBackPressed()
        {
            var guideView = GuideView.FindShown(_activity);
            if (guideView == null)
            {
                // With no shown guide, the press passes on to the next step.
                return Task.FromResult(false);
            }

            guideView.Dismiss();
            return Task.FromResult(true);
        }
    }
}
