using LorviNo.Core.Messenging.Messages.Main;
using LorviNo.Core.Messenging.Observers.Base;
using LorviNo.Droid.Activities.Main;

namespace LorviNo.Droid.Messenging.Observers.Main
{
    /// <summary>
    /// Applies a change of the map visibility setting to the main screen's bottom sheet.
    /// </summary>
    public class MainActivityMapStateChangeObserver : MvxMessageObserver<ChangeMapStateMessage>
    {
        private readonly MainActivity _mainActivity;

        public MainActivityMapStateChangeObserver(MainActivity mainActivity) : base(false)
        {
            _mainActivity = mainActivity;
        }

        protected override void OnMessageArrived(ChangeMapStateMessage messageToHandle)
        {
            _mainActivity.ChangeBottomSheetState();
        }
    }
}
