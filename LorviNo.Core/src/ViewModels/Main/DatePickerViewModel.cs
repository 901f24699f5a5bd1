/*
 * Keeps the date and hour check options and the requester id passed in at navigation, then
 * publishes the chosen date on the shared messenger, tagged with that id.
 */
using System;
using LorviNo.Core.Messenging.Messages.Main;
using LorviNo.Core.Messenging.Observers.TaskInfo;
using LorviNo.Core.Services;
using LorviNo.Core.ViewModels.Base;

namespace LorviNo.Core.ViewModels.Main
{
    public class DatePickerViewModel : BaseApplicationMvxViewModel<DatePickerData>
    {
        private string _requesterId;

        public bool CheckDate { get; private set; }
        public bool CheckHour { get; private set; }

        public override void Prepare(DatePickerData parameter)
        {
            _requesterId = parameter.CommandId;
            CheckHour = parameter.CheckHour;
            CheckDate = parameter.CheckDate;
        }

        public void DateSelected(DateTime selectedDate)
        {
            // If Prepare has not run first, the requester id sent here is still null.
            ServicesLocation.Messenger.Publish(new DateSelectedMessage(this, selectedDate, _requesterId));
        }
    }
}
