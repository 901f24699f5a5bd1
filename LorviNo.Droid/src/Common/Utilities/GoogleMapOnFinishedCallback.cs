/*
 * Google Maps camera callback that runs the given action when the animation finishes and does
 * nothing when it is cancelled.
 */
using System;
using Android.Gms.Maps;
using Java.Lang;

namespace LorviNo.Droid.Common.Utilities
{
    internal class GoogleMapOnFinishedCallback : Java.Lang.Object, GoogleMap.ICancelableCallback
    {
        private event Action _onFinished;

        public GoogleMapOnFinishedCallback(Action onFinished)
        {
            _onFinished = onFinished;
        }

        public void OnCancel()
        {
        }

        public void OnFinish()
        {
            _onFinished?.Invoke();
        }
    }
}
