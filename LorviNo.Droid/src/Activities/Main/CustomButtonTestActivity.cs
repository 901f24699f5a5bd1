/*
 * Portrait activity that binds CustomButtonTestViewModel to the ActivityCustomButtonTest layout
 * and adds no view setup of its own.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;
using LorviNo.Core.ViewModels.Main;
using LorviNo.Droid.Activities.Base;

namespace LorviNo.Droid.Activities.Main
{
    [Activity(Label = "Mapa", Theme = "@style/AppTheme", ScreenOrientation = ScreenOrientation.Portrait)]
    public class CustomButtonTestActivity : BaseApplicationMvxActivity<CustomButtonTestViewModel, string>
    {
        public override int LayoutId => Resource.Layout.ActivityCustomButtonTest;

        /// <summary>
        /// The empty override replaces the base hook entirely, so no base OnCreateView logic runs
        /// for this activity.
        /// </summary>
        protected override void OnCreateView(Bundle bundle)
        {
           
        }
    }
}
