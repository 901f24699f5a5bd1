/*
 * SMS login screen for LoginUsingSmsViewModel. It adds no bindings of its own. It only extends the
 * base message observers with one that lifts the bottom navigation bar above the soft keyboard
 * while it is shown. The AdjustResize input mode on the attribute lets the window resize when the
 * keyboard opens.
 */
using Android.App;
using Com.Lilarcor.Cheeseknife;
using LorviNo.Core.ViewModels.Login;
using LorviNo.Droid.Activities.Base;
using Android.Views;
using MvvmCross.Platforms.Android.Views;
using Android.Text;
using Android.Widget;
using MvvmCross.Binding.BindingContext;
using LorviNo.Droid.Common.Extensions;
using LorviNo.Droid.Extensions.Views;
using LorviNo.Core.Messenging.Observers.Base;
using LorviNo.Core.Messenging.Observers;
using LorviNo.Droid.Messenging.Messages;
using Google.Android.Material.TextField;

namespace LorviNo.Droid.Activities.Login
{
    [Activity(Label = "Logowanie za pomocą sms", Theme = "@style/StartScreenTheme", ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait, WindowSoftInputMode = SoftInput.AdjustResize)]
    public class LoginUsingSmsActivity : BaseApplicationMvxActivity<LoginUsingSmsViewModel, string>
    {
        public override int LayoutId => Resource.Layout.activity_login_using_sms;

        [InjectView(Resource.Id.remainingCountTextView)]
        private TextView _remainingCountTextView;

        [InjectView(Resource.Id.editTextPhone)]
        private TextInputEditText _phoneTextInputEditText;

        [InjectView(Resource.Id.bottomNavigation)]
        private RelativeLayout _bottomNavigation;

        /// <summary>
        /// Yields every base observer before the keyboard observer, so base handling is kept.
        /// </summary>
        protected override System.Collections.Generic.IEnumerable<IMvxMessageObserver> GetMessageObservers()
        {
            foreach (var item in base.GetMessageObservers())
            {
                yield return item;
            }

            // Visible sets the bar's bottom margin to the reported keyboard height; hidden sets it
            // back to 0.
            yield return new InvokeActionMessageObserver<DroidKeyboardStateChanged>(msg =>
            {
                if (msg.Visible)
                {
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
