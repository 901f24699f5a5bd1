using LorviNo.Core.Data.DataStructures;
using LorviNo.Core.Messenging.Messages.Main;
using LorviNo.Core.Messenging.Observers.Base;
using LorviNo.Core.Resources;
using LorviNo.Core.ViewModels.Main;
using LorviNo.Core.ViewModels.Tasks;

namespace LorviNo.Core.Messenging.Observers.Main
{
    /// <summary>
    /// Opens the abandon (or cancel reservation) popup for the task and location in the message.
    /// </summary>
    public class AbandonPopupRequestedObserver : MvxMessageObserver<ShowAbandonPopupMvxMessage>
    {
        private readonly MainViewModel _mainViewModel;

        public AbandonPopupRequestedObserver(MainViewModel mainViewModel) : base(false)
        {
            _mainViewModel = mainViewModel;
        }

        /// <summary>
        /// async void: an exception from the navigation is not returned to the publisher.
        /// </summary>
        protected override async void OnMessageArrived(ShowAbandonPopupMvxMessage messageToHandle)
        {
            await _mainViewModel.NavigateTo<AbandonPopupViewModel, AbandonPopupPresentationData>(new AbandonPopupPresentationData
            {
                Title = UserInterface.TaskInfo_AbandonPopupTitle,
                Message = UserInterface.TaskInfo_AbandonPopupMessage,
                TaskId = messageToHandle.TaskId,
                TaskStartedLocationId = messageToHandle.TaskStartedLocationId,
                CancelReservation = messageToHandle.CancelReservation
            });
        }
    }
}
