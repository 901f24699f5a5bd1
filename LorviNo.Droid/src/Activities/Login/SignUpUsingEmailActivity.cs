/*
 * Email step of sign-up, bound to SignUpUsingEmailViewModel. Its done action and keyboard handling
 * match the other email and password screens. The email field's done action runs DoneCommand
 * through a bound DoneActionListener. Keyboard-visibility messages shift the bottom navigation
 * view by the keyboard height.
 */
using Android.App;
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
using Google.Android.Material.TextField;

namespace LorviNo.Droid.Activities.Login
{
    [Activity(Label = "Ustaw email", Theme = "@style/StartScreenTheme", ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait, WindowSoftInputMode = SoftInput.AdjustResize)]
    public class SignUpUsingEmailActivity : BaseApplicationMvxActivity<SignUpUsingEmailViewModel, string>
    {
        [InjectView(Resource.Id.bottomNavigation)]
        private View _bottomNavigation;

        [InjectView(Resource.Id.editTextEmail)]
        private TextInputEditText _emailEditText;

        /// <summary>
        /// Kept in a field so the bound listener is not lost after OnCreateView returns.
        /// </summary>
        private DoneActionListener _listener;
        public override int LayoutId => Resource.Layout.activity_sign_up_using_email;

        protected override void OnCreateView(Android.OS.Bundle bundle)
        {
            base.OnCreateView(bundle);
            // Built after the base creation step so the injected _emailEditText is available.
            _listener = new DoneActionListener(_emailEditText);

            var set = this.CreateBindingSet<SignUpUsingEmailActivity, SignUpUsingEmailViewModel>();
            // Binding set maps the listener's DoneAction onto DoneCommand; nothing is bound until
            // Apply.
            set.Bind(_listener).For(v => v.DoneAction).To(vm => vm.DoneCommand);
            set.Apply();
        }

        /// <summary>
        /// Base observers are enumerated and re-yielded before the keyboard observer is added.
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
                    // Bottom margin tracks the keyboard height when shown and returns to 0 when
                    // hidden.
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
