/*
 * Turns date picker requests into navigation to DatePickerViewModel, packing the requesting
 * command's id and the hour and date flags into a DatePickerData payload. Two observer variants do
 * this job. The generic one navigates through a TaskInfoViewModel. The non-generic one navigates
 * through any INavigatingObject, so screens other than task info can open the same picker.
 */
using System;
using LorviNo.Core.Messenging.Messages.Tasks;
using LorviNo.Core.Messenging.Observers.Base;
using LorviNo.Core.Models.Tasks;
using LorviNo.Core.ViewModels.Base;
using LorviNo.Core.ViewModels.Tasks;

namespace LorviNo.Core.Messenging.Observers.TaskInfo
{
    public class TaskInfoDatePickerRequestedObserver<TTaskModelLight> : MvxMessageObserver<DatePickerRequestMvxMessage> where TTaskModelLight : TaskModelLight
    {
        private readonly TaskInfoViewModel<TTaskModelLight> _taskInfoViewModel;

        public TaskInfoDatePickerRequestedObserver(TaskInfoViewModel<TTaskModelLight> taskInfoViewModel) : base(false)
        {
            _taskInfoViewModel = taskInfoViewModel;
        }

        protected override void OnMessageArrived(DatePickerRequestMvxMessage messageToHandle)
        {
            _taskInfoViewModel.NavigateTo<ViewModels.Main.DatePickerViewModel, DatePickerData>(
                new DatePickerData(messageToHandle.CommandId, messageToHandle.CheckHour, messageToHandle.CheckDate));
        }
    }

    public class TaskInfoDatePickerRequestedObserver : MvxMessageObserver<DatePickerRequestMvxMessage>
    {
        private readonly INavigatingObject _navigatingObject;
        private bool _doubleTapLock;
        private object _key = new object();

        public TaskInfoDatePickerRequestedObserver(INavigatingObject navigatingObject) : base(false)
        {
            _navigatingObject= navigatingObject;
        }

        /// <summary>
        /// Being async void, the handler returns to the messenger before navigation completes, and
        /// the awaited result is not inspected.
        /// </summary>
        protected override async void OnMessageArrived(DatePickerRequestMvxMessage messageToHandle)
        {
            await _navigatingObject.NavigateTo<ViewModels.Main.DatePickerViewModel, DatePickerData>(
                new DatePickerData(messageToHandle.CommandId, messageToHandle.CheckHour, messageToHandle.CheckDate)); 
        }
    }

    /// <summary>
    /// Read-only payload handed to the picker; all three values are fixed once by the constructor
    /// and cannot change afterwards.
    /// </summary>
    public class DatePickerData
    {
        public DatePickerData(string commandId, bool checkHour, bool checkDate)
        {
            CommandId = commandId;
            CheckHour = checkHour;
            CheckDate = checkDate;
        }

        public string CommandId { get;  }
        public bool CheckHour { get;  }
        public bool CheckDate { get;  }
    }
}
