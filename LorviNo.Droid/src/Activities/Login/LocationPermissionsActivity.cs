/*
 * Declares the portrait, start-screen-themed screen for LocationPermissionsViewModel, inflating
 * activity_location_permissions and adding nothing else to the base activity.
 */
using Android.App;
using Android.OS;
using LorviNo.Core.ViewModels.Login;
using LorviNo.Droid.Activities.Base;
using LorviNo.Droid.Services;

namespace LorviNo.Droid.Activities.Login
{
    [Activity(Label = "Dodaj aplikacji zezwolenia", Theme = "@style/StartScreenTheme", ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
    public class LocationPermissionsActivity : BaseApplicationMvxActivity<LocationPermissionsViewModel, string>
    {
        /// <summary>
        /// Resource id of the layout inflated for this screen.
        /// </summary>
        public override int LayoutId => Resource.Layout.activity_location_permissions;

        private DroidJumpingAnimation _droidJumpingAnimation;

        protected override void OnCreateView(Bundle bundle)
        {
        }
    }
}
