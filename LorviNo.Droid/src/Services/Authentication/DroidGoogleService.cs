/*
 * Signs in with Google by starting a device activity for a result and returning the task of a
 * completion source that ActivityReturnedResult ends. A successful result builds a GoogleUser from
 * the intent's extras and caches it, so later calls return it at once until SignOut. A failed
 * sign-in shows up as a cancelled task.
 */
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using MvvmCross.Platforms.Android;
using LorviNo.Core.Commands.Authentication;
using LorviNo.Core.Services.Authentication;

namespace LorviNo.Droid.Services.Authentication
{
    /// <summary>
    /// Google sign-in through the device: the sign-in screen of the device's Google services is
    /// started for a result, which the login screen hands back through ActivityReturnedResult. A
    /// device without Google sign-in refuses at once.
    /// </summary>
    public class DroidGoogleService : IGoogleService
    {
        /// <summary>
        /// This code also filters ActivityReturnedResult, which ignores results with any other
        /// request code.
        /// </summary>
        public const int SignInRequestCode = 9001;
        public const string SignInAction = "com.google.android.gms.auth.GOOGLE_SIGN_IN";

        public const string ExtraId = "id";
        public const string ExtraIdToken = "idToken";
        public const string ExtraEmail = "email";
        public const string ExtraDisplayName = "displayName";
        public const string ExtraGivenName = "givenName";
        public const string ExtraFamilyName = "familyName";
        public const string ExtraPhotoUrl = "photoUrl";

        private readonly IMvxAndroidCurrentTopActivity _topActivity;
        private TaskCompletionSource<GoogleUser> _pendingSignIn;
        /// <summary>
        /// Cached after a successful sign-in and returned without a new screen until SignOut clears
        /// it.
        /// </summary>
        private GoogleUser _signedInUser;

        public DroidGoogleService(IMvxAndroidCurrentTopActivity topActivity)
        {
            _topActivity = topActivity;
        }

        public Task<GoogleUser> GetUserProfile()
        {
            if (_signedInUser != null)
            {
                return Task.FromResult(_signedInUser);
            }

            var activity = _topActivity.Activity;
            var intent = new Intent(SignInAction);
            // With no activity or no handler for the action, the method throws at once. Because it
            // is not async, the exception reaches the caller directly rather than through the
            // task.
            if (activity == null || activity.PackageManager.QueryIntentActivities(intent, 0).Count == 0)
            {
                throw new GoogleSignInException("Google sign-in is not available on this device.");
            }

            // A sign-in still waiting is cancelled before the new one replaces it, so its caller's
            // await ends.
            _pendingSignIn?.TrySetCanceled();
            _pendingSignIn = new TaskCompletionSource<GoogleUser>();
            activity.StartActivityForResult(intent, SignInRequestCode);
            return _pendingSignIn.Task;
        }

        /// <summary>
        /// Ends a pending sign-in with the account the sign-in screen returned; a cancelled or
        /// empty answer cancels it.
        /// </summary>
        public void ActivityReturnedResult(int requestCode, Result resultCode, Intent data)
        {
            if (requestCode != SignInRequestCode || _pendingSignIn == null)
            {
                return;
            }

            var pending = _pendingSignIn;
            // Cleared before completing, so a second result for the same request finds nothing and
            // returns.
            _pendingSignIn = null;

            var idToken = data?.GetStringExtra(ExtraIdToken);
            // For example, if the user backs out, resultCode is Canceled, and the caller's await
            // throws TaskCanceledException.
            if (resultCode != Result.Ok || string.IsNullOrEmpty(idToken))
            {
                pending.TrySetCanceled();
                return;
            }

            _signedInUser = new GoogleUser
            {
                Id = data.GetStringExtra(ExtraId),
                IdToken = idToken,
                Email = data.GetStringExtra(ExtraEmail),
                DisplayName = data.GetStringExtra(ExtraDisplayName),
                GivenName = data.GetStringExtra(ExtraGivenName),
                FamilyName = data.GetStringExtra(ExtraFamilyName),
                PhotoUrl = data.GetStringExtra(ExtraPhotoUrl)
            };
            // The user is cached before the task completes, so a call made on resumption returns
            // it without a new screen.
            pending.TrySetResult(_signedInUser);
        }

        public Task SignOut()
        {
            _signedInUser = null;
            return Task.CompletedTask;
        }
    }
}
