/*
 * Asks the platform settings client whether the device's location settings meet a high-accuracy
 * request. When the platform reports that the user can resolve the gap, it hands the resolvable
 * exception to a caller-supplied action and awaits an answer. That pending answer lives in a
 * TaskCompletionSource, which only SetResult completes. SetSystemRequestAction is expected to be
 * called before TryTurnEnhancementsOn. Without it, the resolution branch awaits a task that only a
 * later SetResult can finish.
 */
using System;
using System.Threading.Tasks;
using Android;
using Android.App;
using Android.Content;
using Android.Gms.Common.Apis;
using Android.Gms.Location;
using Android.Provider;
using MvvmCross.Platforms.Android;
using LorviNo.Core.Services.Location;

namespace LorviNo.Droid.Services
{
    public class DroidEnhancedGps : IEnhancedGps
    {
        /// <summary>
        /// Public, static and writable. It is not read anywhere inside this class.
        /// </summary>
        public static int RequestCode = 1071;

        private readonly IMvxAndroidCurrentTopActivity _activity;

        /// <summary>
        /// Non-null only from the moment the ResolutionRequired branch creates it until SetResult
        /// completes it.
        /// </summary>
        private TaskCompletionSource<bool> _resultCompletionSource;
        private Action<object> _requestAction;

        public DroidEnhancedGps(
            IMvxAndroidCurrentTopActivity activity)
        {
            _activity = activity;
        }

        public async Task<bool> TryTurnEnhancementsOn()
        {
            try
            {
                var locationRequest = LocationRequest.Create();
                locationRequest.SetPriority(LocationRequest.PriorityHighAccuracy);
                var locationSettingsRequestBuilder = new LocationSettingsRequest.Builder()
                    .AddLocationRequest(locationRequest);
                var settingsClient = LocationServices.GetSettingsClient(Application.Context);
                // Throws ApiException when the current settings do not satisfy the request.
                // Returning normally means they already do, so the method answers true.
                await settingsClient.CheckLocationSettingsAsync(locationSettingsRequestBuilder.Build());
                return true;

            }
            catch (ApiException exception)
            {
                switch (exception.StatusCode)
                {
                    case CommonStatusCodes.ResolutionRequired:
                        _resultCompletionSource = new TaskCompletionSource<bool>();
                        // The action receives the exception typed as object. The null-conditional
                        // skips the call when no action has been set.
                        _requestAction?.Invoke((exception as ResolvableApiException));
                        return await _resultCompletionSource.Task;
                        default:
                            return false;
                }
            }
        }

        public void SetSystemRequestAction(Action<object> action)
        {
            _requestAction = action;
        }

        /// <summary>
        /// Does nothing when no resolution is pending. Clearing the field afterwards turns a
        /// repeated call into a no-op, instead of a second SetResult on an already completed
        /// source.
        /// </summary>
        public void SetResult(bool result)
        {
            if (_resultCompletionSource == null)
            {
                return;
            }
            
            _resultCompletionSource.SetResult(result);
            _resultCompletionSource = null;
        }
    }
}
