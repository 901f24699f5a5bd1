using System;
using Android.Views;
using LorviNo.Core.Messenging.Messages.Base;
using LorviNo.Core.Messenging.Observers.Base;

namespace LorviNo.Droid.Messenging.Observers
{
    /// <summary>
    /// While a long operation runs, shows one view in place of another (the progress instead of
    /// the button); the views are read when a message arrives, so they may be injected later.
    /// </summary>
    public class ReplaceViewOnLongOperationMessageObserver : MvxMessageObserver<LongRunningAsyncOperationMvxMessage>
    {
        private readonly Func<View> _viewToShow;
        private readonly Func<View> _viewToReplace;

        public ReplaceViewOnLongOperationMessageObserver(Func<View> viewToShow, Func<View> viewToReplace = null) : base(false)
        {
            _viewToShow = viewToShow;
            _viewToReplace = viewToReplace;
        }

        protected override void OnMessageArrived(LongRunningAsyncOperationMvxMessage messageToHandle)
        {
            var viewToShow = _viewToShow?.Invoke();
            var viewToReplace = _viewToReplace?.Invoke();

            if (messageToHandle.HasStarted)
            {
                if (viewToShow != null)
                {
                    viewToShow.Alpha = 1f;
                    viewToShow.Visibility = ViewStates.Visible;
                }

                if (viewToReplace != null)
                {
                    viewToReplace.Visibility = ViewStates.Invisible;
                }
            }
            else if (messageToHandle.HasFinished)
            {
                if (viewToShow != null)
                {
                    viewToShow.Visibility = ViewStates.Gone;
                }

                if (viewToReplace != null)
                {
                    viewToReplace.Visibility = ViewStates.Visible;
                }
            }
        }
    }
}
