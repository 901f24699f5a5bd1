using LorviNo.Core.Helpers.Settings;
using LorviNo.Core.Messenging.Messages.Main;
using LorviNo.Core.Messenging.Observers.Base;
using LorviNo.Core.ViewModels.Main;

namespace LorviNo.Core.Messenging.Observers.Main
{
    /// <summary>
    /// Gives the map back to the user once the bottom sheet is hidden: task details turn map
    /// interaction and the search button off, and they follow the stored map setting again.
    /// </summary>
    public class BottomSheetHiddenMainObserver : MvxMessageObserver<BottomSheetHiddenMessage>
    {
        private readonly MainViewModel _mainViewModel;

        public BottomSheetHiddenMainObserver(MainViewModel mainViewModel) : base(false)
        {
            _mainViewModel = mainViewModel;
        }

        protected override void OnMessageArrived(BottomSheetHiddenMessage messageToHandle)
        {
            _mainViewModel.GoogleMapHandler?.SetMapInteractionEnabled(LorviNoSettings.IsMapVisible);
            _mainViewModel.SearchInThisAreaVisible = LorviNoSettings.IsMapVisible;
        }
    }
}
