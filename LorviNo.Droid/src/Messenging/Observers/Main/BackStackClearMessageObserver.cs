using LorviNo.Core.Messenging.Messages.Main;
using LorviNo.Core.Messenging.Observers.Base;
using LorviNo.Droid.Activities.Main;

namespace LorviNo.Droid.Messenging.Observers.Main
{
    /// <summary>
    /// Clears the main screen's back stack down to its persistent fragments on request.
    /// </summary>
    public class BackStackClearMessageObserver : MvxMessageObserver<BackStackClearRequestedMessage>
    {
        private readonly MainActivity _mainActivity;

        public BackStackClearMessageObserver(MainActivity mainActivity) : base(false)
        {
            _mainActivity = mainActivity;
        }

        protected override void OnMessageArrived(BackStackClearRequestedMessage messageToHandle)
        {
            _mainActivity.ClearBackStack();
        }
    }
}
