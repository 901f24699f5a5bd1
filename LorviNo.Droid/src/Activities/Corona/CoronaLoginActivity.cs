/*
 * Shows the login screen for CoronaLoginViewModel and, once the base class has built the view,
 * changes how the injected number field displays its text.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Views;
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
    public class CoronaLoginActivity : BaseApplicationMvxActivity<CoronaLoginViewModel, string>
    {
        [InjectView(Resource.Id.number)]
        private AppCompatEditText _number;

        public override int LayoutId => Resource.Layout.activity_corona_login;

        protected override void OnCreateView(Bundle bundle)
        {
            base.OnCreateView(bundle);

            // Replaces any transformation set by the layout, so the field shows its text unmasked
            // on a single line, with newlines drawn as spaces.
            _number.TransformationMethod = Android.Text.Method.SingleLineTransformationMethod.Instance;
        }
    }
}
