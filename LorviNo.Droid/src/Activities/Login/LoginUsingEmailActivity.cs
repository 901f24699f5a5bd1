/*
 * Email login screen bound to LoginUsingEmailViewModel. After the base creation step, the email
 * field is wrapped in a DoneActionListener whose DoneAction is bound to the view model's
 * DoneCommand. A keyboard-state observer, added after the base observers, moves the bottom
 * navigation bar up by the keyboard height while the keyboard is shown, and resets it to 0 when it
 * hides.
 */
using Android.App;
using Android.OS;
using Android.Views;
using Android.Widget;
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
    [Activity(Label = "Logowanie za pomocą maila", Theme = "@style/StartScreenTheme", ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait, WindowSoftInputMode = SoftInput.AdjustResize)]
    public class LoginUsingEmailActivity : BaseApplicationMvxActivity<LoginUsingEmailViewModel, string>
    {
        public override int LayoutId => Resource.Layout.activity_login_using_email;

        [InjectView(Resource.Id.editTextEmail)]
        private TextInputEditText _emailEditText;

        [InjectView(Resource.Id.bottomNavigation)]
        private RelativeLayout _bottomNavigation;

        /// <summary>
        /// Held in a field so the listener and its binding live as long as the activity.
        /// </summary>
        private DoneActionListener _listener;

        protected override void OnCreateView(Bundle bundle)
        {
            base.OnCreateView(bundle);
            // Created after base.OnCreateView, since it needs the injected _emailEditText.
            _listener = new DoneActionListener(_emailEditText);

            var set = this.CreateBindingSet<LoginUsingEmailActivity, LoginUsingEmailViewModel>();
            // Binding links the listener's DoneAction to DoneCommand; Apply must run for the
            // binding to take effect.
            set.Bind(_listener).For(v => v.DoneAction).To(vm => vm.DoneCommand);
            set.Apply();
        }

        /// <summary>
        /// Iterator: all base observers come first, then the keyboard observer; nothing runs until
        /// the sequence is enumerated.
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
                    // With the keyboard at, say, 600 px, the bar's bottom margin becomes 600 so it
                    // sits just above the keyboard.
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
