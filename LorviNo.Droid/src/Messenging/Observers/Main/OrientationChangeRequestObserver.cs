/*
 * Maps a requested orientation onto the activity's requested screen orientation. Both landscape
 * sides give landscape, and every other value gives portrait.
 */
using Android.App;
using Android.Content.PM;
using LorviNo.Core.Messenging.Messages.Base;
using LorviNo.Core.Messenging.Observers.Base;
using LorviNo.Core.Models.Base;

namespace LorviNo.Droid.Messenging.Observers.Main
{
    /// <summary>
    /// Turns the screen to the requested orientation (a full-screen video asks for landscape and
    /// back).
    /// </summary>
    public class OrientationChangeRequestObserver : MvxMessageObserver<OrientationChangeRequestMessage>
    {
        private readonly Activity _activity;

        public OrientationChangeRequestObserver(Activity activity) : base(false)
        {
            _activity = activity;
        }

        protected override void OnMessageArrived(OrientationChangeRequestMessage messageToHandle)
        {
            switch (messageToHandle.Orientation)
            {
                // Left and right both map to Landscape, which fixes one landscape side rather than
                // following the sensor.
                case Orientation.LandscapeLeft:
                case Orientation.LandscapeRight:
                    _activity.RequestedOrientation = ScreenOrientation.Landscape;
                    break;
                // Any value that is not one of the two landscape sides falls back to Portrait.
                default:
                    _activity.RequestedOrientation = ScreenOrientation.Portrait;
                    break;
            }
        }
    }
}
