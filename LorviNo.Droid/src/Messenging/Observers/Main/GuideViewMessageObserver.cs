/*
 * Hands each guide request to GuideView together with the activity given at construction, so the
 * guide is laid over that activity's screen.
 */
using Android.App;
using LorviNo.Core.Messenging.Observers.Base;
using LorviNo.Droid.Common.Views.GuideView;

namespace LorviNo.Droid.Messenging.Observers.Main
{
    /// <summary>
    /// Lays the requested guide over the screen.
    /// </summary>
    public class GuideViewMessageObserver : MvxMessageObserver<GuideViewRequestMessage>
    {
        private readonly Activity _activity;

        public GuideViewMessageObserver(Activity activity) : base(false)
        {
            _activity = activity;
        }

        protected override void OnMessageArrived(GuideViewRequestMessage messageToHandle)
        {
            // The whole message is passed through, and GuideView reads what to show from it.
            GuideView.Show(_activity, messageToHandle);
        }
    }
}
