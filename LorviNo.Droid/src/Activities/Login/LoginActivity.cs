/*
 * Runs the login screen: it resolves the Google and Facebook sign-in services from the IoC
 * container and passes every activity result to both, so that their sign-in flows can finish. It
 * also registers an observer that swaps the login button for the progress spinner during long
 * operations. That observer is yielded ahead of the base class observers.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using Com.Lilarcor.Cheeseknife;
using MvvmCross;
using System.Collections.Generic;
using LorviNo.Core.Messenging.Observers.Base;
using LorviNo.Core.Services.Authentication;
using LorviNo.Core.ViewModels.Login;
using LorviNo.Droid.Activities.Base;
using LorviNo.Droid.Extensions;
using LorviNo.Droid.Messenging.Observers;
using LorviNo.Droid.Services.Authentication;

namespace LorviNo.Droid.Activities.Login
{
    [Activity(Label = "Logowanie", Theme = "@style/StartScreenTheme", ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
    public class LoginActivity : BaseApplicationMvxActivity<LoginViewModel, string>
    {
        [InjectView(Resource.Id.activity_login_button_login)]
        private AppCompatButton _loginButton;
        [InjectView(Resource.Id.activity_login_progress_login_spinner)]
        private ProgressBar _progressBar;

        private DroidGoogleService _droidGoogleService;
        private DroidFacebookService _droidFacebookService;

        public override int LayoutId => Resource.Layout.activity_login;
        public override int LayoutRootId => Resource.Id.activity_login_const_root;
        public override bool ToolbarVisible => false;

        protected override IEnumerable<IMvxMessageObserver> GetMessageObservers()
        {
            // The lambdas read _progressBar and _loginButton only when the observer uses them, not
            // when this enumeration is built.
            yield return new ReplaceViewOnLongOperationMessageObserver(() => _progressBar, () => _loginButton);

            foreach (var messageObserver in base.GetMessageObservers())
                yield return messageObserver;
        }

        protected override void OnCreateView(Bundle bundle)
        {
            base.OnCreateView(bundle);

            // The "as" casts give null when the registered implementation is not the Droid type.
            _droidGoogleService = Mvx.IoCProvider.Resolve<IGoogleService>() as DroidGoogleService;
            _droidFacebookService = Mvx.IoCProvider.Resolve<IFacebookService>() as DroidFacebookService;

            _progressBar.SetupIndeterminate();
        }

        protected override void OnActivityResult(int requestCode, [GeneratedEnum] Result resultCode, Intent data)
        {
            // The base handling runs first, then each service checks the request code against its
            // own sign-in flow.
            base.OnActivityResult(requestCode, resultCode, data);

            _droidGoogleService.ActivityReturnedResult(requestCode, resultCode, data);
            // The null-conditionals skip this call when the service or its callback manager is
            // absent, and the result code is passed to it as an int.
            _droidFacebookService?.CallbackManager?.OnActivityResult(requestCode, (int)resultCode, data);
        }
    }
}
