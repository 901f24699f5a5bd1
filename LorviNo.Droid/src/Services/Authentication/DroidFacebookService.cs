/*
 * Logs in with Facebook by starting a device activity for a result and awaiting a completion
 * source that OnLoginResult completes once CallbackManager forwards the result. A successful
 * result sets the access token and a cached user from the intent's extras. Later calls return that
 * user without a new login until Logout clears it.
 */
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using MvvmCross.Platforms.Android;
using LorviNo.Core.Models.Authentication;
using LorviNo.Core.Services.Authentication;

namespace LorviNo.Droid.Services.Authentication
{
    /// <summary>
    /// Facebook login through the device: the Facebook login screen is started for a result,
    /// which comes back through CallbackManager. A device without a Facebook login refuses, and
    /// GetUserProfile then fails.
    /// </summary>
    public class DroidFacebookService : IFacebookService
    {
        /// <summary>
        /// The same request code starts the login activity and filters results in OnLoginResult, so
        /// results for other requests are ignored.
        /// </summary>
        public const int LoginRequestCode = 64206;
        public const string LoginAction = "com.facebook.katana.ProxyAuth";

        /// <summary>
        /// These are the keys of the string extras read from the result intent; the access token
        /// extra alone decides success.
        /// </summary>
        public const string ExtraAccessToken = "access_token";
        public const string ExtraId = "id";
        public const string ExtraEmail = "email";
        public const string ExtraFirstName = "first_name";
        public const string ExtraLastName = "last_name";
        public const string ExtraGender = "gender";
        public const string ExtraAvatarUrl = "picture";

        private readonly IMvxAndroidCurrentTopActivity _topActivity;
        /// <summary>
        /// Set while a login screen is open, and cleared as soon as its result arrives.
        /// </summary>
        private TaskCompletionSource<bool> _pendingLogin;
        private FacebookUser _user;

        public DroidFacebookService(IMvxAndroidCurrentTopActivity topActivity)
        {
            _topActivity = topActivity;
            CallbackManager = new FacebookCallbackManager(OnLoginResult);
        }

        public FacebookCallbackManager CallbackManager { get; }

        public string AccessToken { get; private set; }

        public async Task<FacebookUser> GetUserProfile()
        {
            // A cached user skips the login. Otherwise a refused or failed login throws
            // TaskCanceledException instead of returning a null user.
            if (_user == null && !await Login())
            {
                throw new TaskCanceledException("The Facebook login was not completed.");
            }

            return _user;
        }

        /// <summary>
        /// False at once when the device has no Facebook login, else the outcome of its screen.
        /// </summary>
        public Task<bool> Login()
        {
            if (_user != null)
            {
                return Task.FromResult(true);
            }

            var activity = _topActivity.Activity;
            var intent = new Intent(LoginAction);
            // With no top activity, or no activity on the device that handles the action, nothing
            // is started and the result is false.
            if (activity == null || activity.PackageManager.QueryIntentActivities(intent, 0).Count == 0)
            {
                return Task.FromResult(false);
            }

            // A login still waiting is ended with false before a new one replaces it, so its
            // caller is not left waiting.
            _pendingLogin?.TrySetResult(false);
            _pendingLogin = new TaskCompletionSource<bool>();
            activity.StartActivityForResult(intent, LoginRequestCode);
            return _pendingLogin.Task;
        }

        public Task Logout()
        {
            _user = null;
            AccessToken = null;
            return Task.CompletedTask;
        }

        private void OnLoginResult(int requestCode, int resultCode, Intent data)
        {
            if (requestCode != LoginRequestCode || _pendingLogin == null)
            {
                return;
            }

            var pending = _pendingLogin;
            // The pending source is cleared before it is completed, so a repeated result for the
            // same request finds none and is ignored.
            _pendingLogin = null;

            var accessToken = data?.GetStringExtra(ExtraAccessToken);
            // A cancelled screen or a result without an access token ends the login with false and
            // leaves AccessToken untouched.
            if (resultCode != (int)Result.Ok || string.IsNullOrEmpty(accessToken))
            {
                pending.TrySetResult(false);
                return;
            }

            // The token and user are set before the task completes, so code resuming on true finds
            // them ready.
            AccessToken = accessToken;
            _user = new FacebookUser
            {
                Id = data.GetStringExtra(ExtraId),
                Email = data.GetStringExtra(ExtraEmail),
                FirstName = data.GetStringExtra(ExtraFirstName),
                LastName = data.GetStringExtra(ExtraLastName),
                Gender = data.GetStringExtra(ExtraGender),
                AvatarUrl = data.GetStringExtra(ExtraAvatarUrl)
            };
            pending.TrySetResult(true);
        }
    }
}
