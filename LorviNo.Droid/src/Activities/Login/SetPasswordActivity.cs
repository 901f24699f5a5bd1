/*
 * Password-entry screen for SetPasswordViewModel. It is opened with SetPasswordNavigationData
 * rather than a string. As on the email screens, the password field's done action is bound to the
 * view model's DoneCommand through a DoneActionListener. A keyboard observer keeps the bottom
 * navigation view above the soft keyboard by adjusting its bottom margin.
 */
using Android.App;
using Android.OS;
using Android.Views;
using Com.Lilarcor.Cheeseknife;
using MvvmCross.Binding.BindingContext;
using LorviNo.Core.Messenging.Observers;
using LorviNo.Core.Messenging.Observers.Base;
using LorviNo.Core.ViewModels.Login;
using LorviNo.Droid.Activities.Base;
using LorviNo.Droid.Common.Extensions;
using LorviNo.Droid.Extensions.Views;
using LorviNo.Droid.Messenging.Messages;
using LorviNo.Core.Models.Authentication;
using Google.Android.Material.TextField;

namespace LorviNo.Droid.Activities.Login
{
    [Activity(Label = "Ustaw hasło", Theme = "@style/StartScreenTheme", ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait, WindowSoftInputMode = SoftInput.AdjustResize)]
    public class SetPasswordActivity : BaseApplicationMvxActivity<SetPasswordViewModel, SetPasswordNavigationData>
    {
        public override int LayoutId => Resource.Layout.activity_set_password;

        [InjectView(Resource.Id.editTextPassword)]
        private TextInputEditText _passwordEditText;

        [InjectView(Resource.Id.bottomNavigation)]
        private View _bottomNavigation;

        private DoneActionListener _listener;

        protected override void OnCreateView(Bundle bundle)
        {
            base.OnCreateView(bundle);
            // Must follow base.OnCreateView, since the listener wraps the injected
            // _passwordEditText.
            _listener = new DoneActionListener(_passwordEditText);

            var set = this.CreateBindingSet<SetPasswordActivity, SetPasswordViewModel>();
            // DoneAction on the listener is bound to DoneCommand and becomes active once Apply
            // runs.
            set.Bind(_listener).For(v => v.DoneAction).To(vm => vm.DoneCommand);
            set.Apply();
        }

        /// <summary>
        /// Base observers are yielded first, then the keyboard observer is appended.
        /// </summary>
        protected override System.Collections.Generic.IEnumerable<IMvxMessageObserver> GetMessageObservers()
        {
            foreach (var item in base.GetMessageObservers())
            {
                yield return item;
            }

            yield return new InvokeActionMessageObserver<DroidKeyboardStateChanged>(msg =>
            {
                if (msg.Visible)
                {
                    // Margin equals the keyboard height while it is visible; set to 0 once the
                    // keyboard hides.
                    _bottomNavigation.SetBottomMargin(msg.Height);
                }
                else
                {
                    _bottomNavigation.SetBottomMargin(0);
                }
            });
        }
    }
}
