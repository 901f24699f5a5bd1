/*
 * Shows the code confirmation screen for CoronaConfirmCodeViewModel, typed with CoronaLoginData
 * rather than string, and adjusts the injected number field once the base class has built the
 * view.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using AndroidX.AppCompat.App;
using AndroidX.AppCompat.Widget;
using Com.Lilarcor.Cheeseknife;
using LorviNo.Core.ViewModels.Corona;
using LorviNo.Droid.Activities.Base;

namespace LorviNo.Droid.Activities.Corona
{
    [Activity(Label = "Ustaw email",
        Theme = "@style/LorviNoThemeCorona",
        WindowSoftInputMode = SoftInput.AdjustResize,
        ScreenOrientation = ScreenOrientation.Portrait)]
    public class CoronaConfirmCodeActivity : BaseApplicationMvxActivity<CoronaConfirmCodeViewModel, CoronaLoginData>
    {
        [InjectView(Resource.Id.number)]
        private AppCompatEditText _number;

        public override int LayoutId => Resource.Layout.activity_corona_confirm_code;

        protected override void OnCreateView(Bundle bundle)
        {
            base.OnCreateView(bundle);

            // Replaces whatever transformation the layout set on the field, so it shows entered
            // text unmasked on one line, with newlines drawn as spaces.
            _number.TransformationMethod = Android.Text.Method.SingleLineTransformationMethod.Instance;
        }
    }
}
