/*
 * Acts only while a visible BlurringImageView lies somewhere in the window's view tree. The last
 * fragment gets the press first if it is itself a back step. The overlay is hidden only when that
 * fragment declines or there is none. Any press that finds a visible blur is reported as handled.
 */
using System.Linq;
using System.Threading.Tasks;
using Android.App;
using Android.Views;
using AndroidX.Fragment.App;
using LorviNo.Droid.Common.Imaging;

namespace LorviNo.Droid.Activities.Base.BackPressCommands
{
    /// <summary>
    /// While the blur overlay shows, back closes the popup above it (whose close hides the blur)
    /// or, without one, the overlay itself.
    /// </summary>
    public class HideBlurBackPressedCommand : IBackPressedCommand
    {
        private readonly Activity _activity;

        public HideBlurBackPressedCommand(Activity activity)
        {
            _activity = activity;
        }

        public async Task<bool> OnBackPressed()
        {
            // A null DecorView makes the search return null, so the press passes on.
            var blur = FindVisibleBlur(_activity.Window?.DecorView);
            if (blur == null)
            {
                return false;
            }

            // A screen that is not a FragmentActivity gives null here, which fails the pattern
            // test below.
            var topFragment = (_activity as FragmentActivity)?.SupportFragmentManager.Fragments.LastOrDefault();
            if (topFragment is IBackPressedCommand fragmentBack && await fragmentBack.OnBackPressed())
            {
                return true;
            }

            blur.Visibility = ViewStates.Gone;
            return true;
        }

        /// <summary>
        /// Searches depth-first in child order and returns the first match. It checks only each
        /// view's own Visibility, so a blur inside a hidden parent still counts.
        /// </summary>
        private static BlurringImageView FindVisibleBlur(View view)
        {
            if (view is BlurringImageView blur && blur.Visibility == ViewStates.Visible)
            {
                return blur;
            }

            if (view is ViewGroup group)
            {
                for (var i = 0; i < group.ChildCount; i++)
                {
                    var found = FindVisibleBlur(group.GetChildAt(i));
                    if (found != null)
                    {
                        return found;
                    }
                }
            }

            return null;
        }
    }
}
